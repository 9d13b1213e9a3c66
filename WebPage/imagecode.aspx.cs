/*
 * Serves a small GIF image showing a random four-digit code and keeps the same code in session
 * under yzm_code for later comparison. Page_Load draws it only on the first request. RndNum builds
 * and stores the code, and CreateCheckCodeImage paints it with noise lines, noise pixels and a
 * border before writing the bytes as the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
/// <summary>
/// 生成随机验证码
/// </summary>
public partial class imagecode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            CreateCheckCodeImage(RndNum());   
        }
    }
    // 生成4位数字验证码
    private string RndNum()
    {
        int number;
        char code;
        string checkCode = String.Empty;
        System.Random random = new Random();
        for (int i = 0; i < 4; i++)
        {
            number = random.Next();
            // Because Next() is never negative, number % 10 gives a digit from 0 to 9; for
            // example, 1234567 yields '7'.
            code = (char)('0' + number % 10);
            checkCode += code.ToString();
        }
        Session["yzm_code"] = checkCode;
        return checkCode;
    }
    private void CreateCheckCodeImage(string checkCode)
    {
        if (checkCode == null || checkCode.Trim() == String.Empty)
            return;

        // Width grows with code length: four digits give ceil(4 × 12.5) = 50 pixels, and the
        // height stays at 22.
        System.Drawing.Bitmap image = new System.Drawing.Bitmap((int)Math.Ceiling((checkCode.Length * 12.5)), 22);
        Graphics g = Graphics.FromImage(image);

        try
        {
            //生成随机生成器
            Random random = new Random();

            //清空图片背景色
            g.Clear(Color.White);

            //画图片的背景噪音线
            for (int i = 0; i < 10; i++)
            {
                int x1 = random.Next(image.Width);
                int x2 = random.Next(image.Width);
                int y1 = random.Next(image.Height);
                int y2 = random.Next(image.Height);

                using (Pen pen = new Pen(Color.Silver))
                {
                    g.DrawLine(pen, x1, y1, x2, y2);
                }
            }

            Font font = new System.Drawing.Font("Arial", 12, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic));
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height),
                Color.Blue, Color.DarkRed, 1.2f, true);
            g.DrawString(checkCode, font, brush, 2, 2);
            font.Dispose();
            brush.Dispose();

            //画图片的前景噪音点
            for (int i = 0; i < 10; i++)
            {
                int x = random.Next(image.Width);
                int y = random.Next(image.Height);

                // Next() has its top bit clear, so the alpha byte lies between 0 and 127 and noise
                // pixels are at most about half opaque.
                image.SetPixel(x, y, Color.FromArgb(random.Next()));
            }

            //画图片的边框线
            using (Pen pen = new Pen(Color.Silver))
            {
                g.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
            }

            //保存图片数据
            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Gif);

            //输出图片流
            Response.ClearContent();
            Response.ContentType = "image/Gif";
            Response.BinaryWrite(stream.ToArray());
        }
        finally
        {
            // This runs even if drawing or saving throws, so the graphics object and bitmap are
            // released on every path.
            g.Dispose();
            image.Dispose();
        }
    }
}
