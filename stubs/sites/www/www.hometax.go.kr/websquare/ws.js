// Shared by the HomeTax stand-in pages: posts JSON and calls done(answer) when the site says ok, else shows
// its message in an alert, as HomeTax does.
function post(url, body, done) {
  fetch(url, {method: 'POST', body: JSON.stringify(body)}).then(function (r) { return r.json(); })
    .then(function (a) { if (a.ok) done(a); else alert(a.msg); });
}
function $(id) { return document.getElementById(id); }
