#!/usr/bin/env python3
"""Local HTTPS stand-in for the web sites the screens drive: www.hometax.go.kr, edi.nhis.or.kr,
www.wehago.com, smarta.wehago.com, and the office API (api.cytevel.example).

The browser reaches it through stubs/msedgedriver, which maps those host names to 127.0.0.1:PORT.
- Plain pages: www/<host>/<path> (index.html for a folder), served as they are.
- Each site_*.py beside this file adds what is computed: handle(req) returns (status, content type,
  body bytes[, headers]) or None when the request is not its own.
- /__data/<file> on every host serves a file of the data folder that the run supplies (--data), so the
  pages can show what the run's data file holds.
Usage: server.py [--port 8443] [--data DIR]
"""
import argparse, glob, importlib.util, json, mimetypes, os, ssl, subprocess, sys, tempfile, urllib.parse
import http.server

HERE = os.path.dirname(os.path.abspath(__file__))


class Request:
    def __init__(self, handler, data):
        self.method = handler.command
        self.host = handler.headers.get("Host", "").split(":")[0]
        url = urllib.parse.urlsplit(handler.path)
        self.path = url.path
        self.query = dict(urllib.parse.parse_qsl(url.query))
        length = int(handler.headers.get("Content-Length") or 0)
        self.body = handler.rfile.read(length) if length else b""
        self.headers = handler.headers
        self.data = data

    def json(self):
        return json.loads(self.body or b"{}")

    def form(self):
        return dict(urllib.parse.parse_qsl(self.body.decode()))

    def data_file(self, name):
        return os.path.join(self.data, name)

    def load(self, name, default=None):
        """The run's data file name, read as JSON; default when there is none."""
        try:
            with open(self.data_file(name), encoding="utf-8") as f:
                return json.load(f)
        except FileNotFoundError:
            return default

    def save(self, name, value):
        with open(self.data_file(name), "w", encoding="utf-8") as f:
            json.dump(value, f, ensure_ascii=False, indent=1)


def reply_json(value, status=200):
    return status, "application/json; charset=utf-8", json.dumps(value, ensure_ascii=False).encode()


def load_sites():
    sites = []
    for path in sorted(glob.glob(os.path.join(HERE, "site_*.py"))):
        name = os.path.basename(path)[:-3]
        module = sys.modules.get(name)
        if module is None:
            # Registered under its name, so that one site module can import another (one instance).
            spec = importlib.util.spec_from_file_location(name, path)
            module = sys.modules[name] = importlib.util.module_from_spec(spec)
            spec.loader.exec_module(module)
        sites.append(module.handle)
    return sites


class Handler(http.server.BaseHTTPRequestHandler):
    def log_message(self, fmt, *args):
        if os.environ.get("SITES_LOG"):
            super().log_message(fmt, *args)

    def answer(self):
        req = Request(self, self.server.data)
        result = None
        for handle in self.server.sites:
            result = handle(req)
            if result:
                break
        if result is None:
            result = self.static(req)
        status, ctype, body = result[:3]
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        for name, value in (result[3] if len(result) > 3 else {}).items():
            self.send_header(name, value)
        self.end_headers()
        self.wfile.write(body)

    def static(self, req):
        if req.path.startswith("/__data/"):
            path = req.data_file(os.path.basename(req.path))
        else:
            path = os.path.join(HERE, "www", req.host, req.path.lstrip("/"))
            if os.path.isdir(path):
                path = os.path.join(path, "index.html")
        path = os.path.normpath(path)
        if not os.path.isfile(path):
            return 404, "text/plain", b"not found"
        ctype = mimetypes.guess_type(path)[0] or "application/octet-stream"
        if ctype.startswith("text/") or ctype == "application/json":
            ctype += "; charset=utf-8"
        with open(path, "rb") as f:
            return 200, ctype, f.read()

    do_GET = do_POST = do_PUT = do_DELETE = answer


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=int(os.environ.get("SITES_PORT", "8443")))
    parser.add_argument("--data", default=os.environ.get("SITES_DATA", os.path.join(HERE, "data")))
    args = parser.parse_args()
    os.makedirs(args.data, exist_ok=True)
    certs = tempfile.mkdtemp()
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-subj", "/CN=localhost",
                    "-days", "30", "-keyout", certs + "/key.pem", "-out", certs + "/cert.pem"],
                   check=True, capture_output=True)
    server = http.server.ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.data = os.path.abspath(args.data)
    server.sites = load_sites()
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(certs + "/cert.pem", certs + "/key.pem")
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print("sites on https://127.0.0.1:%d, data in %s" % (args.port, server.data), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
