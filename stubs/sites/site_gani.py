"""HomeTax stand-in, 간이지급명세서 (FormGani): the e-file upload with its password, the content check and the
submission, the submission history with its receipts, and the 원천세 return history: the top menu pages
www/www.hometax.go.kr/websquare/menu/anchor160.html and textbox81212962.html, the rest in www/.../gani/.
It answers only a logged-in browser (site_hometax).

Records: gani_records.json in the data folder ({"draft": the file loaded and not yet submitted,
"submissions": [...]}). The 원천세 returns listed come from the run's data file gani_woncheon.json
([{"rtnDt": "20250510", "yearMonth": "202504", "companyName", "companyNo", "paid", "items": [...]}]).
An e-file is text: "H|사업자번호|귀속연월|비밀번호|상호", then one "D|성명|주민등록번호|지급액" per payee.
The save-as and file-open boxes of the pages stand in for the Windows dialogs: the path they get is read or
written on this machine, '\\' taken as a separator as Windows does.
"""
import datetime, json, os, re, zlib
import site_hometax
from server import reply_json

RECORDS = "gani_records.json"


def local_path(path):
    return path.replace("\\", "/")


def read_efile(path):
    with open(local_path(path), encoding="utf-8") as f:
        lines = [l.rstrip("\r\n").split("|") for l in f if l.strip()]
    head = lines[0]
    return {"companyNo": head[1], "yearMonth": head[2], "password": head[3], "companyName": head[4],
            "rows": [{"name": l[1], "idNo": l[2], "amount": l[3]} for l in lines[1:] if l[0] == "D"]}


def errors(draft):
    """Content check: a payee with a malformed 주민등록번호 or a non-positive amount is in error."""
    bad = [r for r in draft["rows"] if not re.fullmatch(r"\d{13}", r["idNo"]) or not r["amount"].isdigit()
           or int(r["amount"]) <= 0]
    if not re.fullmatch(r"\d{10}", draft["companyNo"].replace("-", "")):
        bad.append(None)
    return len(bad)


def pdf(lines):
    """A one-page PDF showing lines (ASCII) in Helvetica."""
    text = "BT /F1 14 Tf 60 780 Td " + " ".join("(%s) Tj 0 -24 Td" % l.replace("(", "[").replace(")", "]")
                                                for l in lines) + " ET"
    objs = ["<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R "
            "/Resources << /Font << /F1 5 0 R >> >> >>",
            "<< /Length %d >>\nstream\n%s\nendstream" % (len(text), text),
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"]
    out, offsets = b"%PDF-1.4\n", []
    for i, o in enumerate(objs):
        offsets.append(len(out))
        out += ("%d 0 obj\n%s\nendobj\n" % (i + 1, o)).encode()
    xref = len(out)
    out += ("xref\n0 %d\n0000000000 65535 f \n" % (len(objs) + 1)).encode()
    out += "".join("%010d 00000 n \n" % o for o in offsets).encode()
    out += ("trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%d\n%%%%EOF\n" % (len(objs) + 1, xref)).encode()
    return out


def handle(req):
    if req.host not in ("www.hometax.go.kr", "hometax.go.kr") or not req.path.startswith("/gani/api/"):
        return None
    if not site_hometax.logged_in(req):
        return reply_json({"ok": False, "msg": "로그인 후 이용하실 수 있습니다."}, 403)
    name = req.path[len("/gani/api/"):]
    records = req.load(RECORDS, {"draft": None, "submissions": []})
    args = req.form() if req.method == "POST" else req.query
    if name == "draft":
        return reply_json(records["draft"])
    if name == "cleardraft":
        records["draft"] = None
        req.save(RECORDS, records)
        return reply_json({"ok": True})
    if name == "open":
        path = local_path(args["path"])
        return reply_json({"ok": os.path.isfile(path), "name": os.path.basename(path)})
    if name == "load":
        efile = read_efile(args["path"])
        if efile["password"] != args["password"]:
            return reply_json({"ok": False})
        now = datetime.date.today()
        month = int(args["month"])
        efile["month"] = "%04d%02d" % (now.year - (month > now.month), month)
        records["draft"] = efile
        req.save(RECORDS, records)
        return reply_json({"ok": True, "draft": efile})
    if name == "diag":
        draft = records["draft"]
        count = errors(draft)
        return reply_json({"text": "%d (%d)" % (count, count and len(draft["rows"]))})
    if name == "submit":
        draft = records["draft"]
        now = datetime.datetime.now()
        no = "%s-%s-%d-%05d" % (draft["companyNo"].replace("-", "")[:3], now.strftime("%Y"), 125,
                                len(records["submissions"]) + 1)
        records["submissions"].append(dict(draft, no=no, sbmsYm=now.strftime("%Y%m"),
                                           sbmsAt=now.strftime("%Y-%m-%d %H:%M:%S")))
        records["draft"] = None
        req.save(RECORDS, records)
        return reply_json({"no": no})
    if name == "list":
        return reply_json([s for s in records["submissions"] if args["start"] <= s["sbmsYm"] <= args["end"]])
    if name == "receipt":
        return reply_json(next(s for s in records["submissions"] if s["no"] == args["no"]))
    if name == "savepdf":
        s = next(s for s in records["submissions"] if s["no"] == args["no"])
        path = local_path(args["path"])
        with open(path, "wb") as f:
            f.write(pdf(["Receipt " + s["no"], "Business no " + s["companyNo"], "Month " + s["month"],
                         "Payees %d" % len(s["rows"]), "Submitted " + s["sbmsAt"]]))
        return reply_json({"ok": True, "path": path})
    returns = [r for r in req.load("gani_woncheon.json", []) if args["start"] <= r["rtnDt"] <= args["end"]]
    if name == "woncheon":
        return reply_json(returns)
    if name == "woncheon.xls":
        rows = "".join("<tr><td>%s</td><td>%s</td><td>%s</td><td>%s</td></tr>" % (
            r["yearMonth"], r["companyName"], r["companyNo"], r["rtnDt"]) for r in returns)
        body = ("<html><meta charset='utf-8'><table><tr><th>과세년월</th><th>상호</th><th>사업자번호</th>"
                "<th>신고일</th></tr>%s</table></html>" % rows).encode()
        return 200, "application/vnd.ms-excel", body, {
            "Content-Disposition": "attachment; filename=woncheon_%s.xls" % args["end"]}
    return 404, "text/plain", b"no such call"
