"""Stand-in for HomeTax's 원천세 (withholding tax) service, the computed part of the pages in
www/www.hometax.go.kr/woncheon/: the filing history (신고내역) with its payment slips (납부서) as PDF,
and the e-file filing (변환신고): format check, content check and submission.
The run's data file woncheon.json holds {"filings": [...]}; a submission adds its filings there.
A stand-in e-file is UTF-8 text: "WONCHEON|<file password>", then one line per business
"사업자번호|상호|귀속연월|지급연월|인원|총지급액|소득세|농어촌특별세".
"""
import datetime, json, urllib.parse
import site_hometax

DATA = "woncheon.json"
SLIPS = ("소득세", "농어촌특별세")


def reply(value):
    return 200, "application/json; charset=utf-8", json.dumps(value, ensure_ascii=False).encode()


def brn_ok(no):
    """The check digit of a business registration number."""
    d = [int(c) for c in no]
    s = sum(a * b for a, b in zip(d, (1, 3, 7, 1, 3, 7, 1, 3, 5))) + d[8] * 5 // 10
    return (10 - s % 10) % 10 == d[9]


def parse(text, password):
    """The e-file's records and the format errors; a wrong password or header ends the reading."""
    lines = [l.strip() for l in text.replace("\ufeff", "").splitlines() if l.strip()]
    head = lines[0].split("|") if lines else []
    if len(head) != 2 or head[0] != "WONCHEON":
        return [], ["전자신고 파일 형식이 아닙니다."]
    if head[1] != password:
        return [], ["파일 비밀번호가 일치하지 않습니다."]
    records, errors = [], []
    for n, line in enumerate(lines[1:], 2):
        f = line.split("|")
        if len(f) != 8 or not all(x.isdigit() for x in f[:1] + f[2:]) or len(f[0]) != 10 \
                or len(f[2]) != 6 or len(f[3]) != 6:
            errors.append("%d행: 항목 형식 오류" % n)
            continue
        records.append(dict(regno=f[0], company=f[1], ym=f[2], payym=f[3], people=int(f[4]), paid=int(f[5]),
                            taxes=[int(f[6]), int(f[7])]))
    if not records and not errors:
        errors.append("신고 자료가 없습니다.")
    return records, errors


def content_errors(records):
    errors = []
    for r in records:
        if not brn_ok(r["regno"]):
            errors.append("%s: 사업자등록번호 오류" % r["company"])
        if r["payym"] < r["ym"]:
            errors.append("%s: 지급연월이 귀속연월보다 앞섭니다" % r["company"])
        if r["taxes"][0] > r["paid"]:
            errors.append("%s: 소득세가 총지급액보다 큽니다" % r["company"])
    return errors


def deadline(payym):
    y, m = int(payym[:4]), int(payym[4:])
    return "%04d-%02d-10" % (y + m // 12, m % 12 + 1)


def pdf(lines):
    """A one-page PDF of the text lines, in the Korean CID font every PDF reader carries (not embedded)."""
    text = "BT /F1 13 Tf 18 TL 60 780 Td " + " ".join("<%s> Tj T*" % l.encode("utf-16-be").hex() for l in lines) + " ET"
    objs = ["<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
            "<< /Type /Font /Subtype /Type0 /BaseFont /HYSMyeongJo-Medium /Encoding /UniKS-UCS2-H /DescendantFonts [6 0 R] >>",
            "<< /Length %d >>\nstream\n%s\nendstream" % (len(text), text),
            "<< /Type /Font /Subtype /CIDFontType0 /BaseFont /HYSMyeongJo-Medium /FontDescriptor 7 0 R"
            " /CIDSystemInfo << /Registry (Adobe) /Ordering (Korea1) /Supplement 1 >> >>",
            "<< /Type /FontDescriptor /FontName /HYSMyeongJo-Medium /Flags 6 /FontBBox [0 -148 1001 880]"
            " /ItalicAngle 0 /Ascent 880 /Descent -120 /CapHeight 880 /StemV 60 >>"]
    out, offsets = b"%PDF-1.4\n", []
    for i, o in enumerate(objs, 1):
        offsets.append(len(out))
        out += ("%d 0 obj\n%s\nendobj\n" % (i, o)).encode()
    xref = len(out)
    out += ("xref\n0 %d\n0000000000 65535 f \n" % (len(objs) + 1)).encode()
    out += b"".join(b"%010d 00000 n \n" % o for o in offsets)
    return out + ("trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%d\n%%%%EOF\n" % (len(objs) + 1, xref)).encode()


def handle(req):
    if req.host not in ("www.hometax.go.kr", "hometax.go.kr") or not req.path.startswith("/woncheon/api/"):
        return None
    if not site_hometax.logged_in(req):
        return 403, "text/plain; charset=utf-8", "로그인 후 이용하실 수 있습니다.".encode()
    what, q = req.path[len("/woncheon/api/"):], req.query
    data = req.load(DATA, {"filings": []})
    if what == "filings":  # 신고내역: filed from bgn to end (YYYYMMDD), optionally one business
        regno = q.get("regno", "").replace("-", "")
        return reply([f for f in data["filings"] if q.get("bgn", "") <= f["date"].replace("-", "") <= q.get("end", "")
                      and regno in ("", f["regno"].replace("-", ""))])
    if what == "slip.pdf":  # one 납부서 of a filing, saved under the name typed in the viewer
        f = next(f for f in data["filings"] if f["rcpt"] == q["rcpt"])
        s = f["slips"][int(q["i"])]
        body = pdf(["원천세 납부서 (국세)", "세목: " + s["name"], "귀속연월: " + f["ym"], "지급연월: " + f["payym"],
                    "상호: " + f["company"], "사업자등록번호: " + f["regno"], "납부금액: {:,}원".format(s["tax"]),
                    "납부기한: " + f["deadline"], "전자납부번호: " + s["payno"], "접수번호: " + f["rcpt"]])
        name = urllib.parse.quote(q.get("name", "납부서") + ".pdf")
        return 200, "application/pdf", body, {"Content-Disposition": "attachment; filename*=UTF-8''" + name}
    body = req.json()
    records, errors = parse(body.get("text", ""), body.get("password", ""))
    if what == "format":
        return reply({"count": len(records), "errors": errors})
    errors = errors or content_errors(records)
    if what == "content":
        return reply({"count": len(records), "errors": errors})
    if what == "submit":  # 제출: one filing per business with a 납부서 for each tax (printable when above 0)
        if errors:
            return reply({"errors": errors})
        today = datetime.date.today()
        done = []
        for r in records:
            rcpt = "%s-%03d-%s" % (today.strftime("%Y%m%d"), len(data["filings"]) + 1, r["regno"][-5:])
            no = "%s-%s-%s" % (r["regno"][:3], r["regno"][3:5], r["regno"][5:])
            slips = [{"name": n, "tax": t, "payno": "0126-%s-%s-%d" % (r["payym"][2:], r["regno"][-6:], i + 1)}
                     for i, (n, t) in enumerate(zip(SLIPS, r["taxes"]))]
            f = dict(rcpt=rcpt, date=today.isoformat(), kind="정기신고", company=r["company"], regno=no,
                     ym="%s년%s월" % (r["ym"][:4], r["ym"][4:]), payym="%s년%s월" % (r["payym"][:4], r["payym"][4:]),
                     people=r["people"], paid=r["paid"], deadline=deadline(r["payym"]), slips=slips)
            data["filings"].append(f)
            done.append(f)
        req.save(DATA, data)
        return reply({"filings": done, "errors": []})
    return None
