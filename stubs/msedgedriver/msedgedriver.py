#!/usr/bin/env python3
"""Stand-in for msedgedriver_NNN.exe, the Microsoft Edge WebDriver.

There is no Edge here: it relays WebDriver to Debian's chromedriver and chromium. A new session's Edge
capabilities become Chromium ones (the Windows BinaryLocation is replaced), downloads are saved to
~/Downloads without asking, and the sites' host names are mapped to the local site stand-in (stubs/sites)
on 127.0.0.1:$SITES_PORT. The build copies it into the output under each driver name the code uses.
"""
import ctypes, http.server, json, os, signal, socket, subprocess, sys, urllib.error, urllib.request

HOSTS = ["www.hometax.go.kr", "hometax.go.kr", "edi.nhis.or.kr", "www.wehago.com", "smarta.wehago.com",
         "api.cytevel.example", "www.cytevel.example", "cytevel.example"]
port = next(int(a.split("=", 1)[1]) for a in sys.argv[1:] if a.startswith("--port="))
probe = socket.socket()
probe.bind(("127.0.0.1", 0))
inner = probe.getsockname()[1]
probe.close()
# chromedriver ends with this relay, however it ends.
driver = subprocess.Popen([os.environ.get("CHROMEDRIVER", "/usr/bin/chromedriver"), "--port=%d" % inner],
                          stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL,
                          preexec_fn=lambda: ctypes.CDLL("libc.so.6").prctl(1, signal.SIGTERM))


def chromium(caps):
    """Edge capabilities turned into Chromium ones."""
    options = caps.pop("ms:edgeOptions", None)
    if options is None and caps.get("browserName") != "MicrosoftEdge":
        return caps
    options = options or {}
    caps = {k: v for k, v in caps.items() if not k.startswith("ms:")}
    caps["browserName"] = "chrome"
    options["binary"] = os.environ.get("CHROMIUM", "/usr/bin/chromium")
    rules = ", ".join("MAP %s 127.0.0.1:%s" % (h, os.environ.get("SITES_PORT", "8443")) for h in HOSTS)
    options["args"] = options.get("args", []) + [
        "--no-sandbox", "--disable-gpu", "--disable-dev-shm-usage", "--no-first-run", "--disable-quic",
        "--disable-background-networking", "--disable-component-update", "--disable-sync",
        "--ignore-certificate-errors", "--host-resolver-rules=" + rules]
    if not os.environ.get("DISPLAY"):
        options["args"].append("--headless=new")
    prefs = options.setdefault("prefs", {})
    prefs.update({"download.default_directory": os.path.expanduser("~/Downloads"),
                  "download.prompt_for_download": False, "plugins.always_open_pdf_externally": True})
    caps["goog:chromeOptions"] = options
    return caps


def forward(method, path, body):
    """chromedriver's status and answer to a WebDriver request."""
    request = urllib.request.Request("http://127.0.0.1:%d%s" % (inner, path), data=body, method=method,
                                     headers={"Content-Type": "application/json"})
    try:
        with urllib.request.urlopen(request) as answer:
            return answer.status, answer.read()
    except urllib.error.HTTPError as error:
        return error.code, error.read()


class Relay(http.server.BaseHTTPRequestHandler):
    # Kept-alive connections, as Selenium's HTTP client (Mono's too) reuses them.
    protocol_version = "HTTP/1.1"

    def log_message(self, *args):
        pass

    def relay(self):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length) if length else None
        if self.command == "POST" and self.path.rstrip("/") == "/session" and body:
            request = json.loads(body)
            caps = request.get("capabilities", {})
            if "alwaysMatch" in caps:
                caps["alwaysMatch"] = chromium(caps["alwaysMatch"])
            caps["firstMatch"] = [chromium(c) for c in caps.get("firstMatch", [])]
            body = json.dumps(request).encode()
        path = self.path
        if self.command == "POST" and path.endswith("/window/maximize"):
            # chromedriver cannot maximize without a window manager (Xvfb): the window takes the screen instead.
            session = path[:-len("/window/maximize")]
            width, height = json.loads(forward("POST", session + "/execute/sync", json.dumps(
                {"script": "return [screen.availWidth, screen.availHeight]", "args": []}).encode())[1])["value"]
            path, body = session + "/window/rect", json.dumps({"x": 0, "y": 0, "width": width, "height": height}).encode()
        status, data = forward(self.command, path, body)
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)
        if self.path.startswith("/shutdown"):
            os._exit(0)

    do_GET = do_POST = do_DELETE = relay


signal.signal(signal.SIGTERM, lambda *a: (driver.terminate(), os._exit(0)))
for _ in range(100):
    try:
        urllib.request.urlopen("http://127.0.0.1:%d/status" % inner).read()
        break
    except OSError:
        if driver.poll() is not None:
            sys.exit("chromedriver did not start")
        __import__("time").sleep(0.1)
http.server.ThreadingHTTPServer(("127.0.0.1", port), Relay).serve_forever()
