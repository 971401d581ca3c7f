// HomeTax stand-in, 간이지급명세서 pages (FormGani): calls to site_gani.py, answered at once.
function api(name, args) {
  var x = new XMLHttpRequest(), body = new URLSearchParams(args || {}).toString();
  x.open("POST", "/gani/api/" + name, false);
  x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
  x.send(body);
  return JSON.parse(x.responseText);
}
function $(id) { return document.getElementById(id); }
function show(id, on) { $(id).style.display = on === false ? "none" : "block"; }
// Stand-in for the Windows file dialogs: a box whose file name field has the focus; Enter hands the name on.
function fileBox(title, done) {
  var box = document.createElement("div");
  box.className = "filebox";
  box.innerHTML = "<b>" + title + "</b><br>파일 이름: <input style='width:600px'>";
  document.body.appendChild(box);
  var input = box.querySelector("input");
  input.focus();
  input.addEventListener("keydown", function (e) {
    if (e.key == "Enter") { box.remove(); done(input.value); }
  });
}
