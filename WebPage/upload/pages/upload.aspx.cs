/*
 * Handles two kinds of request: deleting an uploaded image and saving new image uploads. A delete
 * request must resolve to a path inside the upload folder before sqldata removes it, and the
 * response then ends. Otherwise each posted file with a listed image extension is saved there
 * under a random name from sqldata, and that name is written back to the client.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class upload : System.Web.UI.Page
{
    Lucky sqldata = new Lucky();
    JScript js = new JScript();

    protected void Page_Load(object sender, EventArgs e)
    {
        string action = Request["action"];
        if (action == "delimg")
        {
            // A missing img parameter is treated as empty, so it fails this check.
            if ((Request["img"] ?? "").IndexOf("upload") >= 0)
            {
                // GetFullPath collapses any ".." segments, so the folder check sees the real
                // target.
                string imgPath = System.IO.Path.GetFullPath(Server.MapPath("../../" + Request["img"]));
                if (IsInUploadFolder(imgPath))
                {
                    sqldata.FilePicDelete(imgPath);
                }
            }
            // Ending here keeps a delete request from also running the upload loop.
            Response.End();
        }


        for (int i = 0; i < Request.Files.Count; i++)
        {


            //定义上传路径
            string path = Server.MapPath("../../upload/");
            //返回完整的文件名
            string FileName = System.IO.Path.GetFileName(Request.Files[i].FileName);
            //检测文件名是否存在，因为上传时候可能不选择文件名，都按照默认值
            if (!string.IsNullOrEmpty(FileName))
            {
                //返回该文件的扩展名
                string extension = FileName.Substring(FileName.LastIndexOf(".") + 1).ToLower();
                if ("gif,jpg,bmp,jpeg,png".IndexOf(extension) < 0)
                {
                    continue;
                }
                //自定义文件名
                string newfilename = sqldata.rndNum() + "." + extension;
                //文件上传
                Request.Files[i].SaveAs(path + newfilename);
                // Names from several files are written one after another with no separator.
                Response.Write(newfilename);

            }

        }
        Response.End();
    }

    private bool IsInUploadFolder(string fullPath)
    {
        string uploadDir = System.IO.Path.GetFullPath(Server.MapPath("../../upload/"));
        // The trailing separator stops a sibling folder such as "upload2" from matching the
        // "upload" prefix.
        if (!uploadDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        {
            uploadDir += System.IO.Path.DirectorySeparatorChar;
        }
        return fullPath.StartsWith(uploadDir, StringComparison.OrdinalIgnoreCase);
    }
}
