"""Stand-in for HomeTax's login (www.hometax.go.kr): checks the ID and password, the certificate and its
password, and the tax agent's sub-login against the run's data file hometax_login.json, keeps who is logged
in by a session cookie, and lists the menu pages of the shell websquare.html (www/www.hometax.go.kr/websquare/
menu/<element id>.html, shown only after login). Other site_*.py ask logged_in(req) before they answer.
hometax_login.json: {"id", "pw", "certs": [{"name", "pw", "expire", "issuer"}], "agent": {"id", "pw"} or null}
"""
import glob, http.cookies, json, os, re, secrets

MENUS = os.path.join(os.path.dirname(os.path.abspath(__file__)), "www", "www.hometax.go.kr", "websquare", "menu")
sessions = {}  # cookie TXPPsessionID -> "cert" (ID checked), "agent" (certificate checked, agent to log in), "in"


def session(req):
    cookie = http.cookies.SimpleCookie(req.headers.get("Cookie", ""))
    return cookie["TXPPsessionID"].value if "TXPPsessionID" in cookie else ""


def logged_in(req):
    return sessions.get(session(req)) == "in"


def answer(value, headers=None):
    return 200, "application/json; charset=utf-8", json.dumps(value, ensure_ascii=False).encode(), headers or {}


def refuse(msg):
    return answer({"ok": False, "msg": msg})


def handle(req):
    if not req.host.endswith("hometax.go.kr"):
        return None
    data = req.load("hometax_login.json", {})
    if req.path == "/websquare/menus":
        menus = []
        for path in sorted(glob.glob(os.path.join(MENUS, "*.html"))):
            with open(path, encoding="utf-8") as f:
                title = re.search(r"<title>(.*?)</title>", f.read())
            menus.append({"id": os.path.basename(path)[:-5], "title": title.group(1) if title else ""})
        return answer(menus)
    if req.path.startswith("/websquare/menu/") and not logged_in(req):
        return 200, "text/html; charset=utf-8", ('<!DOCTYPE html><meta charset="utf-8"><p id="needLogin">'
                                                 "로그인 후 이용하실 수 있습니다.</p>").encode()
    if req.path == "/pp/certs":
        return answer([{k: c.get(k, "") for k in ("name", "expire", "issuer")} for c in data.get("certs", [])])
    if req.path == "/pp/whoami":
        return answer({"in": logged_in(req), "id": data.get("id", "")})
    if req.method != "POST" or not req.path.startswith("/pp/"):
        return None
    form, token = req.json(), session(req)
    if req.path == "/pp/login":
        if not data.get("id") or (form.get("id"), form.get("pw")) != (data.get("id"), data.get("pw")):
            return refuse("아이디 또는 비밀번호가 일치하지 않습니다.")
        token = secrets.token_hex(16)
        sessions[token] = "cert"
        return answer({"ok": True}, {"Set-Cookie": "TXPPsessionID=%s; Path=/" % token})
    if req.path == "/pp/cert":
        if sessions.get(token) != "cert":
            return refuse("아이디 로그인을 먼저 하십시오.")
        if not any(c.get("name") == form.get("name") and c.get("pw") == form.get("pw") for c in data.get("certs", [])):
            return refuse("인증서 암호가 올바르지 않습니다.")
        sessions[token] = "agent" if data.get("agent") else "in"
        return answer({"ok": True, "agent": bool(data.get("agent")),
                       "msg": "세무대리인은 세무대리인 관리번호와 비밀번호로 한 번 더 로그인하십시오."})
    if req.path == "/pp/agent":
        agent = data.get("agent") or {}
        if sessions.get(token) != "agent" or (form.get("id"), form.get("pw")) != (agent.get("id"), agent.get("pw")):
            return refuse("세무대리인 관리번호 또는 비밀번호가 일치하지 않습니다.")
        sessions[token] = "in"
        return answer({"ok": True})
    return None
