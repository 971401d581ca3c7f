// HomeTax stand-in: FormGani's menu pages (anchor160, textbox81212962) are kept in the address of the shell
// websquare.html when opened, so that a reload shows them again in txppIframe, as HomeTax does.
(function () {
  var menus = ["anchor160", "textbox81212962"];
  document.addEventListener("click", function (e) {
    if (menus.indexOf(e.target.id) >= 0) history.replaceState(null, "", "#" + e.target.id);
  }, true);
  var id = location.hash.slice(1);
  if (menus.indexOf(id) >= 0) openPage("/websquare/menu/" + id + ".html");
})();
