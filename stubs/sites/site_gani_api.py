"""Office API stand-in (site_officeapi's records, officeapi.json), FormGani's routes:
- POST /api/admin/gijang/listbyuser (userid, yearmonth; form fields): the 기장 clients whose person in charge
  (userid) is the user, as [{dzcode, companyname, ownername, companyno, step1}], step1 being what
  update_premonthjob1 recorded for the client that month ("" when nothing);
- POST /api/admin/gijang/update_premonthjob1 (userid, yearmonth, companyno, step1): records the month's
  state of a client's 간이지급 job in "premonthjob" ([{userid, yearmonth, companyno, step1}]).
"""
import site_officeapi
from server import reply_json

KEYS = ("userid", "yearmonth", "companyno")


def handle(req):
    route = req.path[len(site_officeapi.PREFIX):] if req.path.startswith(site_officeapi.PREFIX) else None
    if req.method != "POST" or route not in ("listbyuser", "update_premonthjob1"):
        return None
    form = req.form()
    with site_officeapi.lock:
        db = site_officeapi.records(req)
        jobs = db.setdefault("premonthjob", [])
        if route == "update_premonthjob1":
            found = [j for j in jobs if all(j.get(k) == form.get(k) for k in KEYS)]
            if not found:
                found.append({})
                jobs.append(found[0])
            found[0].update({k: form.get(k, "") for k in KEYS + ("step1",)})
            site_officeapi.store(req, db)
            return reply_json(found[0])
    steps = {j["companyno"]: j["step1"] for j in jobs
             if j["userid"] == form.get("userid") and j["yearmonth"] == form.get("yearmonth")}
    return reply_json([{"dzcode": c.get("dzcode", ""), "companyname": c.get("companyname", ""),
                        "ownername": c.get("ownername", ""), "companyno": c.get("companyno", ""),
                        "step1": steps.get(c.get("companyno"), "")}
                       for c in db["gijang"] if c.get("userid") == form.get("userid")])
