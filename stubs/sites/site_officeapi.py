"""Stand-in for the office's own server (api.cytevel.example; runs point the setting apiurl at this server):
the "gijang" routes SALibrary.RestApi posts JSON to. Its records are kept in the data file officeapi.json:
{"gijang": [clients registered for 기장], "month_gani": [each WEHAGO client's 간이지급 state of a month]}.
Other screens' routes of the same server go in site_<screen>.py modules of their own, which read and write the
same records through records() / store()."""
import threading

from server import reply_json

PREFIX = "/api/admin/gijang/"
# route: (list of records, fields that name a record)
ROUTES = {"select_month_gani": ("month_gani", ("wuuid", "wmonth", "reguser")),
          "update_month_gani": ("month_gani", ("wuuid", "wmonth", "reguser")),
          "insert": ("gijang", ("wehagouuid", "wehagoid"))}
lock = threading.Lock()


def records(req):
    db = req.load("officeapi.json", {})
    for name in ("gijang", "month_gani"):
        db.setdefault(name, [])
    return db


def store(req, db):
    req.save("officeapi.json", db)


def handle(req):
    route = req.path[len(PREFIX):] if req.path.startswith(PREFIX) else None
    if req.method != "POST" or route not in ROUTES:
        return None
    item = req.json()
    table, keys = ROUTES[route]
    with lock:
        db = records(req)
        found = [r for r in db[table] if all(r.get(k) == item.get(k) for k in keys)]
        if route.startswith("select"):
            return reply_json(found[0]) if found else reply_json(None, 404)
        if not found:
            found.append({})
            db[table].append(found[0])
        found[0].update(item)
        store(req, db)
    return reply_json(found[0])
