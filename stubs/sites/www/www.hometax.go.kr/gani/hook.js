// HomeTax stand-in: the top-page menus of FormGani's jobs, added to the login shell (websquare.html) by one
// <script> line. anchor160 opens 간이지급명세서, textbox81212962 the 원천세 returns, in txppIframe; the
// choice is kept in the address (#gani / #woncheon) so that a reload shows it again.
(function () {
  var pages = { anchor160: "gani", textbox81212962: "woncheon" };
  function open(page) {
    location.hash = page;
    document.getElementById("txppIframe").src = "/gani/" + page + ".html";
  }
  window.addEventListener("load", function () {
    var bar = document.createElement("div");
    Object.keys(pages).forEach(function (id) {
      var a = document.createElement("a");
      a.id = id; a.href = "#"; a.textContent = id == "anchor160" ? "간이지급명세서 " : "원천세 신고내역";
      a.onclick = function (e) { e.preventDefault(); open(pages[id]); };
      bar.appendChild(a);
    });
    document.body.insertBefore(bar, document.body.firstChild);
    var page = location.hash.slice(1);
    if (page == "gani" || page == "woncheon") open(page);
  });
})();
