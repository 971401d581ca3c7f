"""Stand-in for Smart A's filing (smarta.wehago.com): POST /__smarta/file {"uuid", "month"} records that the
client's 간이지급명세서 of that month was filed, in the data file wehago_filed.json ({uuid: [months]}), which
the Smart A pages read back."""
import threading

from server import reply_json

lock = threading.Lock()


def handle(req):
    if req.method != "POST" or req.path != "/__smarta/file":
        return None
    item = req.json()
    with lock:
        filed = req.load("wehago_filed.json", {})
        months = filed.setdefault(item["uuid"], [])
        if item["month"] not in months:
            months.append(item["month"])
        req.save("wehago_filed.json", filed)
    return reply_json(filed[item["uuid"]])
