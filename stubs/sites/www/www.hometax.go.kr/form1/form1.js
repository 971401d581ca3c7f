/* Stand-in for the HomeTax VAT inquiry menus that Form1 prints: what the pages of this folder share.
   Each search is answered by stubs/sites/site_form1.py. */
function $(id) { return document.getElementById(id); }
function checked(name) { return document.querySelector("input[name=" + name + "]:checked").value; }
/* The search, answered at once (the page waits for it, as the program expects). */
function ask(params) {
  var x = new XMLHttpRequest();
  x.open("GET", "/form1/q?" + new URLSearchParams(params), false);
  x.send();
  return JSON.parse(x.responseText);
}
/* The answer's rows in the result table (heading first). */
function show(r) {
  $("result").innerHTML = r.found ? r.rows.map(function (row, i) {
    return "<tr>" + row.map(function (c) { return i ? "<td>" + c + "</td>" : "<th>" + c + "</th>"; }).join("") + "</tr>";
  }).join("") : "<tr><td>조회된 자료가 없습니다.</td></tr>";
  return r;
}
/* The printable report of the result table, in a window of its own (the report viewer). */
function report(title) { window.open("report.html#" + encodeURIComponent(title), "_blank", "width=900,height=700"); }
/* The business chosen in the lookup dialog (UTEETZZA21) of menus 09 and 10. */
var chosen = "";
function lookup() { $("popup").style.display = "block"; $("UTEETZZA21_iframe").src = "lookup.html"; }
function choose(bsno, name) { chosen = bsno; $("chosen").textContent = name + " (" + bsno + ")"; $("popup").style.display = "none"; }
