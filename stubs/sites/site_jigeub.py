"""Stand-in for HomeTax's 지급명세서 등 제출내역 조회 (UWEICAAD16, the screen FormJigeub drives): the submitted
statements of the run's data file jigeub_statements.json, filtered by the submission months and the kind typed
in, and each statement or its receipt (접수증) as a PDF download made from the statement's data. Logged-in only.
jigeub_statements.json: [{"no" 접수번호, "sbmsYm" 제출연월 YYYYMM, "kind" 자료종류 (as FormJigeub's list names it),
  "name" 자료명, "bizNo" 원천징수의무자 사업자번호, "agentNo" 제출자 사업자번호, "payYm" 지급(귀속)연월,
  "date" 제출일시, "type" 제출구분, "count" 인원, "amount" 지급총액}]
"""
import datetime, json, re, urllib.parse
import site_hometax


def month_range(query):
    """제출연월 from..to as YYYYMM: this month, the last 3 or 6 months, or the months typed in (직접입력)."""
    if query.get("period") == "3":
        return tuple(re.sub(r"\D", "", query.get(k, ""))[:6] for k in ("from", "to"))
    today = datetime.date.today()
    back = {"1": 2, "2": 5}.get(query.get("period"), 0)
    first = today.year * 12 + today.month - 1 - back
    return "%04d%02d" % (first // 12, first % 12 + 1), today.strftime("%Y%m")


def pdf(lines):
    """A one-page PDF of text lines; Korean through the standard CID font HYGoThic-Medium (not embedded)."""
    text = "".join("BT /F1 11 Tf 50 %d Td <%s> Tj ET\n" % (790 - 22 * i, line.encode("utf-16-be").hex())
                   for i, line in enumerate(lines))
    objects = ["<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
               "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 5 0 R >> >>"
               " /Contents 4 0 R >>",
               "<< /Length %d >>\nstream\n%sendstream" % (len(text), text),
               "<< /Type /Font /Subtype /Type0 /BaseFont /HYGoThic-Medium /Encoding /UniKS-UCS2-H"
               " /DescendantFonts [6 0 R] >>",
               "<< /Type /Font /Subtype /CIDFontType0 /BaseFont /HYGoThic-Medium /CIDSystemInfo << /Registry (Adobe)"
               " /Ordering (Korea1) /Supplement 1 >> /FontDescriptor 7 0 R >>",
               "<< /Type /FontDescriptor /FontName /HYGoThic-Medium /Flags 6 /FontBBox [-6 -145 1003 880]"
               " /ItalicAngle 0 /Ascent 880 /Descent -120 /CapHeight 880 /StemV 93 >>"]
    out, offsets = b"%PDF-1.4\n", []
    for number, body in enumerate(objects, 1):
        offsets.append(len(out))
        out += b"%d 0 obj\n%s\nendobj\n" % (number, body.encode())
    xref = len(out)
    out += b"xref\n0 %d\n0000000000 65535 f \n" % (len(objects) + 1) + b"".join(b"%010d 00000 n \n" % o for o in offsets)
    return out + b"trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%d\n%%%%EOF\n" % (len(objects) + 1, xref)


def handle(req):
    if not req.host.endswith("hometax.go.kr") or not req.path.startswith("/jigeub/"):
        return None
    if not site_hometax.logged_in(req):
        return 403, "application/json; charset=utf-8", json.dumps({"ok": False, "msg": "로그인 후 이용하실 수 있습니다."},
                                                                   ensure_ascii=False).encode()
    statements = req.load("jigeub_statements.json", [])
    if req.path == "/jigeub/list":
        first, last = month_range(req.query)
        rows = [s for s in statements if s.get("kind") == req.query.get("kind") and first <= s.get("sbmsYm", "") <= last]
        return 200, "application/json; charset=utf-8", json.dumps({"ok": True, "rows": rows}, ensure_ascii=False).encode()
    found = [s for s in statements if s.get("no") == req.query.get("no")]
    if req.path != "/jigeub/pdf" or not found:
        return 404, "text/plain", b"not found"
    s = found[0]
    receipt = req.query.get("doc") == "receipt"
    lines = ["지급명세서 접수증" if receipt else s.get("kind", ""), "접수번호: " + s.get("no", ""),
             "자료명: " + s.get("name", ""), "제출연월: " + s.get("sbmsYm", ""), "제출일시: " + s.get("date", ""),
             "원천징수의무자 사업자번호: " + s.get("bizNo", ""), "제출자 사업자번호: " + s.get("agentNo", ""),
             "지급(귀속)연월: " + s.get("payYm", "")]
    if not receipt or req.query.get("full") == "Y":
        lines += ["인원: %s명" % s.get("count", ""), "지급총액: {:,}원".format(s.get("amount", 0))]
    name = ("(지급)접수증_" if receipt else "간이지급명세서_") + s.get("no", "") + ".pdf"
    return 200, "application/pdf", pdf(lines), {
        "Content-Disposition": "attachment; filename*=UTF-8''" + urllib.parse.quote(name)}
