#!/usr/bin/env python3
# Stand-in for the vendor's update server, which can't be had here.
# Usage: update_server.py PORT VERSION. It listens on 127.0.0.1:PORT, also as the HTTP proxy that
# http_proxy names, answers /version.txt with VERSION (three digits: 101 is 1.0.1) and the licence
# check /pfo.php always with NOT OK.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit

port, version = int(sys.argv[1]), sys.argv[2]


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        path = urlsplit(self.path).path
        answers = {"/version.txt": version, "/pfo.php": "NOT OK"}
        if path not in answers:
            self.send_error(404)
            return
        body = answers[path].encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", port), Handler).serve_forever()
