"""Stand-in for Smart A's 원천세 work (smarta.wehago.com), used by www/smarta.wehago.com/woncheon.js:
POST /__smarta/woncheon {"uuid", "month" (귀속연월), "pay" (지급연월), "step", "file" + "data" | "scope"} with step
"view", "upload" (사업소득자료입력's 엑셀업로드 of the 더존 원천세 file named {yyyyMM}_.., its contents base64 in "data"),
"close" / "reopen" (원천징수이행상황신고서, scope "one" | "all" 사업장) and "local_close" / "local_reopen"
(지방소득세특별징수납부서). The uploaded file is an Excel 97 .xls whose first sheet holds, from row 2, 성명 (A) and 지급액 (B)
a payee. What was done is kept in smarta_woncheon_state.json ({uuid: {"yyyy-MM": {"upload": file, "pays": [{"name",
"amount"}], "closed": scope, "local": true}}}), which a run may supply too (a client already closed). Answers the month's
state, its summary (소득세 3 %, 지방소득세 a tenth of it) once uploaded, and an error text."""
import base64, threading

import xlrd
from server import reply_json

lock = threading.Lock()


def payments(data):
    """The payees of the uploaded file (none for an empty one), or None when it is no .xls."""
    book = base64.b64decode(data)
    if not book:
        return []
    try:
        sheet = xlrd.open_workbook(file_contents=book).sheet_by_index(0)
        return [{"name": str(sheet.cell_value(r, 0)), "amount": int(sheet.cell_value(r, 1))}
                for r in range(1, sheet.nrows) if sheet.cell_value(r, 1) != ""]
    except (xlrd.XLRDError, xlrd.compdoc.CompDocError, ValueError, IndexError):
        return None


def handle(req):
    if req.method != "POST" or req.path != "/__smarta/woncheon":
        return None
    q = req.json()
    step, month, error = q["step"], q["month"], None
    with lock:
        states = req.load("smarta_woncheon_state.json", {})
        state = states.setdefault(q["uuid"], {}).setdefault(month, {})
        if q.get("pay", month) != month:
            error = "귀속연월과 지급연월이 다릅니다."
        elif step == "upload":
            pays = payments(q.get("data", ""))
            if not q["file"].startswith(month.replace("-", "") + "_"):
                error = "지급연월이 다른 파일입니다."
            elif pays is None:
                error = "엑셀 파일을 읽을 수 없습니다."
            elif not pays:
                error = "업로드할 사업소득 자료가 없습니다."
            else:
                state.update(upload=q["file"], pays=pays)
        elif step in ("close", "local_close"):
            if "upload" not in state or (step == "local_close" and "closed" not in state):
                error = "마감할 자료가 없습니다."
            else:
                state["closed" if step == "close" else "local"] = q.get("scope", True)
        elif step in ("reopen", "local_reopen"):
            state.pop("closed" if step == "reopen" else "local", None)
        req.save("smarta_woncheon_state.json", states)
    pays = state.get("pays", [])
    tax = sum(p["amount"] * 3 // 1000 * 10 for p in pays)
    summary = {"count": len(pays), "total": sum(p["amount"] for p in pays), "tax": tax, "local": tax // 100 * 10}
    return reply_json(dict(state, summary=summary if "upload" in state else None, error=error))
