"""Stand-in for the HomeTax VAT inquiry menus that Form1 prints (부가세 합계표 출력), the computed part of
the pages in www/www.hometax.go.kr/form1/: GET /form1/q?opt=NN&bsno=... answers each menu's search from
the run's data file form1_clients.json, {"clients": {"<10 digits>": {...}}}, per business:
name, owner, open, kind, notice (예정고지 세액), card / cash / export (amounts per quarter 1-4),
lc ([tab 조회|구매, quarter, document no, amount]) and invoices ([세금계산서|계산서, 매출|매입, quarter,
partner no, amount]). Every search is added to form1_queries.json, as the site's own record of it. Searches are
answered to a logged-in session only (site_hometax.py).
"""
import json

import site_hometax

DATA, LOG = "form1_clients.json", "form1_queries.json"
PERIODS = {"1기 예정": [1], "1기 확정": [2], "1기 (예정+확정)": [1, 2],
           "2기 예정": [3], "2기 확정": [4], "2기 (예정+확정)": [3, 4]}
HALVES = {"상반기": [1, 2], "하반기": [3, 4]}


def won(n):
    return "{:,}".format(n)


def quarters(q):
    """Quarters named by a select's text: 1분기..4분기, 상반기/하반기, or a VAT period."""
    return PERIODS.get(q) or HALVES.get(q) or ([int(q[0])] if q[:1] in "1234" and q.endswith("분기") else [])


def answer(opt, c, q):
    """Rows to show (heading first) and the page's other fields for menu opt of business c."""
    if opt == "lookup":
        return {"rows": []}
    if opt == "01":
        return {"rows": [["상호", "대표자", "개업일", "업태"], [c["name"], c["owner"], c["open"], c["kind"]]]}
    if opt == "02":
        return {"rows": [["상호", "예정고지 세액"], [c["name"], won(c["notice"])]]}
    if opt == "03":
        return {"rows": [["구분", "금액"], ["신용카드 매출", won(sum(c["card"]))], ["현금영수증 매출", won(sum(c["cash"]))],
                         ["전자세금계산서 매출", won(sum(i[4] for i in c["invoices"] if i[:2] == ["세금계산서", "매출"]))],
                         ["소득 구분", q.get("income", "")]]}
    if opt in ("04", "05", "06"):
        key = {"04": "card", "05": "cash", "06": "export"}[opt]
        qs = quarters(q.get("qrt", "")) if opt != "04" else list(range(quarters(q["from"])[0], quarters(q["to"])[0] + 1))
        return {"rows": [["분기", "금액"]] + [["%d분기" % n, won(c[key][n - 1])] for n in qs]
                + [["합계", won(sum(c[key][n - 1] for n in qs))]]}
    if opt == "07":
        qs = quarters(q.get("half", ""))
        if q.get("cond") == "예정":
            qs = qs[:1]
        return {"rows": [["구분", "문서번호", "금액"]] + [[l[0], l[2], won(l[3])] for l in c["lc"]
                                                    if l[0] == q.get("tab") and l[1] in qs], "year": q.get("year")}
    if opt == "08":
        rows = [["구분", "금액"], ["신용카드 매출", won(sum(c["card"]))], ["현금영수증 매출", won(sum(c["cash"]))],
                ["수출 실적", won(sum(c["export"]))]]
        return {"rows": rows if q.get("kind") == "도움" else rows + [["예정고지 세액", won(c["notice"])]]}
    # 09, 10: the invoices of one kind and direction in the period; 10 also the 면세 (계산서) sales
    qs = PERIODS.get(q.get("period", ""), [])
    found = [i for i in c["invoices"] if i[0] == q.get("kind") and i[1] == q.get("dir") and i[2] in qs]
    if q.get("sort") == "거래처등록번호":
        found.sort(key=lambda i: i[3])
    exempt = sum(i[4] for i in c["invoices"] if i[:2] == ["계산서", "매출"] and i[2] in qs)
    return {"rows": [["거래처", "분기", "금액"]] + [[i[3], "%d분기" % i[2], won(i[4])] for i in found],
            "count": str(len(found)), "taxable": won(sum(i[4] for i in found)), "exempt": won(exempt)}


def handle(req):
    if req.host not in ("www.hometax.go.kr", "hometax.go.kr") or req.path != "/form1/q":
        return None
    q = req.query
    if not site_hometax.logged_in(req):
        return 200, "application/json; charset=utf-8", b'{"found": false, "msg": "login"}'
    bsno = q.get("bsno", "").replace("-", "")
    c = req.load(DATA, {"clients": {}})["clients"].get(bsno)
    req.save(LOG, req.load(LOG, []) + [q])
    value = {"found": False} if c is None else dict(answer(q.get("opt", ""), c, q), found=True, name=c["name"])
    return 200, "application/json; charset=utf-8", json.dumps(value, ensure_ascii=False).encode()
