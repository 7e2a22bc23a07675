#!/usr/bin/env python3
"""Stand-in for the vendor's web site, which cannot be reached here.

Answers GET by URL path from the files beside this script, on 127.0.0.1 only. The program
reaches it as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so the request line holds the
whole URL; only its path is used.

Usage: python3 server.py [PORT]   (default 8080)
"""
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit

ROOT = os.path.dirname(os.path.abspath(__file__))
TYPES = {".txt": "text/plain; charset=utf-8", ".aspx": "text/html; charset=utf-8"}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        path = os.path.normpath(os.path.join(ROOT, unquote(urlsplit(self.path).path).lstrip("/")))
        if not path.startswith(ROOT + os.sep) or not os.path.isfile(path) or path == os.path.abspath(__file__):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Type", TYPES.get(os.path.splitext(path)[1], "application/octet-stream"))
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
