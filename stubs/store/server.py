#!/usr/bin/env python3
"""Stand-in for the store, update and statistics servers (the game's servers) on 127.0.0.1.

Serves the files under data/ (GET and HEAD, with single byte ranges). A request's query values pick a
more specific file where one exists: /a/b.json?source=web is data/a/b.json/web when that file exists,
else data/a/b.json. Every POST body is appended, one line per request, to the log given by
STORE_POST_LOG (default posts.log beside this file), and answered with {}.
Usage: server.py [port]   (default 8901)
"""
import os, sys, threading
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qsl, unquote

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = os.path.join(HERE, "data")
LOG = os.environ.get("STORE_POST_LOG", os.path.join(HERE, "posts.log"))
lock = threading.Lock()


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def find(self):
        url = urlsplit(self.path)
        base = os.path.normpath(os.path.join(DATA, unquote(url.path).lstrip("/")))
        if not base.startswith(DATA):
            return None
        values = [v for _, v in parse_qsl(url.query)]
        for n in range(len(values), -1, -1):
            f = os.path.join(base, *values[:n])
            if os.path.isfile(f):
                return f
        return None

    def answer(self, code, body=b"", headers=()):
        self.send_response(code)
        for k, v in headers:
            self.send_header(k, v)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    def do_GET(self):
        f = self.find()
        if f is None:
            return self.answer(404, b"not found")
        data = open(f, "rb").read()
        kind = "application/json" if f.endswith(".json") else "application/octet-stream"
        rng = self.headers.get("Range", "")
        if rng.startswith("bytes="):
            a, _, b = rng[6:].partition("-")
            start = int(a) if a else len(data) - int(b)
            end = min(int(b) if a and b else len(data) - 1, len(data) - 1)
            if start >= len(data) or start > end:
                return self.answer(416, headers=[("Content-Range", "bytes */%d" % len(data))])
            return self.answer(206, data[start:end + 1], [("Content-Type", kind), ("Accept-Ranges", "bytes"),
                               ("Content-Range", "bytes %d-%d/%d" % (start, end, len(data)))])
        self.answer(200, data, [("Content-Type", kind), ("Accept-Ranges", "bytes")])

    do_HEAD = do_GET

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0) or 0))
        with lock, open(LOG, "ab") as log:
            log.write(self.path.encode() + b" " + body.replace(b"\n", b" ") + b"\n")
        self.answer(200, b"{}", [("Content-Type", "application/json")])

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8901), Handler).serve_forever()
