// Shared by the admin pages.

// Refuses the form while a field of the ids given is empty (the pages' CheckForm).
function filled() {
    for (var i = 0; i < arguments.length; i++) {
        var field = document.getElementById(arguments[i]);
        if (field.value == "") {
            alert("请填写此项");
            field.focus();
            return false;
        }
    }
    return true;
}

// Posts the picture chosen in input to ../upload/pages/upload.aspx and writes "upload/<answer>" into the
// field of that id; with list, adds it to the field's pictures joined by "|".
function uploadPic(input, id, list) {
    var data = new FormData();
    data.append("file", input.files[0]);
    var request = new XMLHttpRequest();
    request.open("POST", "../upload/pages/upload.aspx");
    request.onload = function () {
        if (request.responseText == "") return;
        var field = document.getElementById(id), path = "upload/" + request.responseText;
        field.value = list && field.value != "" ? field.value + "|" + path : path;
    };
    request.send(data);
}
