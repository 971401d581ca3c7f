"""Stand-in for edi.nhis.or.kr (국민건강보험 EDI), the parts FormEDINHIS drives: the main page with the
keyboard-security check box and the AnySign certificate dialog, login, the 위임사업장 list popup (paged,
searchable; a row chosen becomes the acting workplace), and 받은문서 with its document view, report
window and the notices as PDF downloads.

The pages are the templates in www/edi.nhis.or.kr/homeapp/wep/ ({{name}} filled in here). What they show
comes from the run's data file edinhis_workplaces.json:
  {"certificates": [{"name", "password", "expires", "issuer"}],
   "workplaces": [{"name", "manageNo", "giho", "documents": [{"title", "date", "amount"}]}]}
Login and the acting workplace are kept in cookies (edi_user, edi_firm), so each browser has its own.
"""
import html, http.cookies, json, os, urllib.parse

HOST = "edi.nhis.or.kr"
DATA = "edinhis_workplaces.json"
WWW = os.path.join(os.path.dirname(os.path.abspath(__file__)), "www", HOST, "homeapp", "wep")
MAIN = "/homeapp/wep/m/retrieveMain.xx"
PAGE_SIZE = 10
E = html.escape


def page(name, **values):
    with open(os.path.join(WWW, name), encoding="utf-8") as f:
        text = f.read()
    for key, value in values.items():
        text = text.replace("{{%s}}" % key, str(value))
    return 200, "text/html; charset=utf-8", text.encode()


def cookies(req):
    jar = http.cookies.SimpleCookie(req.headers.get("Cookie", ""))
    return {k: urllib.parse.unquote(v.value) for k, v in jar.items()}


def set_cookie(name, value):
    return "%s=%s; Path=/" % (name, urllib.parse.quote(value))


def firm(data, no):
    return next((w for w in data.get("workplaces", []) if w["manageNo"] == no), None)


def documents(w):
    """The workplace's documents, newest first, each with its key for the report and the PDF."""
    docs = [dict(d, key="%s-%d" % (w["manageNo"], i)) for i, d in enumerate(w.get("documents", []))]
    return sorted(docs, key=lambda d: d["date"], reverse=True)


def document(data, key):
    no, _, i = key.rpartition("-")
    w = firm(data, no)
    return w, w["documents"][int(i)]


def pdf(w, d):
    """A one-page PDF of the notice: the text in Helvetica (ASCII), the Korean title in the document info."""
    lines = ["National Health Insurance Service - EDI notice", "Workplace no. %s (%s)" % (w["manageNo"], w.get("giho", "")),
             "Date %s" % d["date"], "Amount %s KRW" % format(int(d.get("amount", 0)), ",")]
    text = "BT /F1 12 Tf 56 780 Td 16 TL " + " ".join("(%s) '" % l.replace("(", "[").replace(")", "]") for l in lines) + " ET"
    title = (d["title"] + " " + w["name"]).encode("utf-16-be").hex().upper()
    objects = ["<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
               "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
               "<< /Length %d >>\nstream\n%s\nendstream" % (len(text), text),
               "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>", "<< /Title <FEFF%s> >>" % title]
    out, offsets = b"%PDF-1.4\n", []
    for n, body in enumerate(objects, 1):
        offsets.append(len(out))
        out += ("%d 0 obj\n%s\nendobj\n" % (n, body)).encode()
    xref = len(out)
    out += ("xref\n0 %d\n0000000000 65535 f \n" % (len(objects) + 1)).encode()
    out += "".join("%010d 00000 n \n" % o for o in offsets).encode()
    out += ("trailer\n<< /Size %d /Root 1 0 R /Info 6 0 R >>\nstartxref\n%d\n%%%%EOF\n" % (len(objects) + 1, xref)).encode()
    return out


def handle(req):
    if req.host != HOST:
        return None
    data, jar, q = req.load(DATA, {}), cookies(req), req.query
    user, acting = jar.get("edi_user", ""), firm(data, jar.get("edi_firm", ""))
    if req.path == MAIN:
        rows = "".join("<tr><td>개인</td><td>%s</td><td>%s</td><td>%s</td></tr>" % (E(c["name"]), E(c.get("expires", "")),
                       E(c.get("issuer", ""))) for c in data.get("certificates", []))
        where = "%s (%s)" % (E(acting["name"]), acting["manageNo"]) if acting else "본인 (대행기관)"
        return page("m/retrieveMain.html", certRows=rows, before="hidden" if user else "", after="" if user else "hidden",
                    user=E(user), firm=where)
    if req.path == "/homeapp/wep/m/login.do":
        form = req.form()
        cert = next((c for c in data.get("certificates", []) if c["name"] == form.get("cert")), None)
        if not cert or cert["password"] != form.get("password"):
            return page("m/alert.html", message="인증서 암호가 올바르지 않습니다.", next=MAIN)
        return 303, "text/plain", b"", {"Location": MAIN, "Set-Cookie": set_cookie("edi_user", cert["name"])}
    if not req.path.endswith(".do"):
        return None
    if not user:
        return page("m/alert.html", message="로그인 후 이용하실 수 있습니다.", next=MAIN)
    if req.path == "/homeapp/wep/m/changeFirm.do":
        return 200, "text/plain", b"ok", {"Set-Cookie": set_cookie("edi_firm", q.get("firmMgmtNo", ""))}
    if req.path == "/homeapp/wep/m/retrieveFirmList.do":
        kind, text = q.get("srchType", "firmNm"), q.get("srchText", "").strip()
        found = [w for w in data.get("workplaces", []) if text in (w["manageNo"] if kind == "firmMgmtNo" else w["name"])]
        pages = max(1, (len(found) + PAGE_SIZE - 1) // PAGE_SIZE)
        index = min(max(1, int(q.get("pageIndex", "1"))), pages)
        rows = "".join("<tr onclick=\"fn_select('%s')\"><td><input type='radio' name='sel'></td><td>%d</td><td><a href='#'>%s</a></td>"
                       "<td>%s</td><td>%s</td></tr>" % (w["manageNo"], n, E(w["name"]), w["manageNo"], E(w.get("giho", "")))
                       for n, w in enumerate(found, 1) if (index - 1) * PAGE_SIZE < n <= index * PAGE_SIZE)
        links = " ".join("<a href='?%s'>%d</a>" % (urllib.parse.urlencode(dict(q, pageIndex=p)), p) for p in range(1, pages + 1))
        return page("m/retrieveFirmList.html", total=len(found), page=index, pages=pages, rows=rows, links=links,
                    srchType=E(kind), srchText=E(text))
    if req.path == "/homeapp/wep/o/retrieveRecvDocList.do":
        docs = [dict(d, firm=acting["name"]) for d in documents(acting)] if acting else []
        return page("o/retrieveRecvDocList.html", docs=json.dumps(docs, ensure_ascii=False).replace("</", "<\\/"))
    if req.path in ("/homeapp/wep/o/report.do", "/homeapp/wep/o/reportViewer.do"):
        w, d = document(data, q["doc"])
        return page("o/report.html" if req.path.endswith("report.do") else "o/reportViewer.html", doc=E(q["doc"]),
                    title=E(d["title"]), firm=E(w["name"]), no=w["manageNo"], date=E(d["date"]),
                    amount=format(int(d.get("amount", 0)), ","))
    if req.path == "/homeapp/wep/o/noticePdf.do":
        w, d = document(data, q["doc"])
        name = urllib.parse.quote("%s_%s.pdf" % (d["title"], w["name"]))
        return 200, "application/pdf", pdf(w, d), {
            "Content-Disposition": "attachment; filename=\"notice.pdf\"; filename*=UTF-8''" + name}
    return None
