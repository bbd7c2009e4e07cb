#!/usr/bin/env python3
"""Stand-in for the IP station, the networked device the program configures (hardware, not rebuilt).

    python3 stubs/ipstation.py --port PORT --user USER --password PASSWORD --dir FOLDER

Serves HTTP on 127.0.0.1 (--port 0 lets the system pick one) and prints "listening on 127.0.0.1:PORT"
once it accepts requests. Every request needs HTTP Basic auth with USER/PASSWORD, else 401 with
WWW-Authenticate: Basic. Answers are the bare word OK or ERROR, no newline. What it keeps in FOLDER:
  POST file_upload.cgi      config.txt        (the "file" part of HTTPSocket.Post's multipart)
  POST mp3_list_upload.cgi  playlist.txt
  POST mp3_upload.cgi       sounds/NAME, headers/NAME: the 288-byte Mp3FileHeader, then the bytes;
                            NAME from the header; ERROR when the header's size disagrees
  POST prg_upload.cgi       firmware.bin
  POST any path with t_yy=  time.txt          (the form body HTTPSocket.PostTime sends)
  GET file_download.cgi     config.txt then playlist.txt, on CRLF lines
  GET prg_upload.cgi        OK once firmware.bin is there (the flash step), else ERROR
  GET reset.cgi             OK
  GET NAME                  headers/NAME then sounds/NAME
  requests.log              one line per answer: METHOD PATH STATUS
"""
import argparse, base64, os, re, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

HEADER_SIZE = 288


def file_part(body, boundary):
    """The "file" part of HTTPSocket.Post's body: "--B\\r\\n", then each part's
    Content-Disposition line, a blank line and its data, each part followed by "--B\\r\\n". Text
    parts end at the next delimiter; the file data (raw bytes, no CRLF before the delimiter, no final
    "--") runs to the closing delimiter that ends the body."""
    delim = b"--" + boundary + b"\r\n"
    if not body.startswith(delim) or not body.endswith(delim):
        return None
    pos = len(delim)
    while pos < len(body):
        head_end = body.find(b"\r\n\r\n", pos)
        if head_end < 0:
            return None
        name = re.search(rb'name="([^"]*)"', body[pos:head_end])
        data_start = head_end + 4
        if name and name.group(1) == b"file":
            return body[data_start:len(body) - len(delim)]
        pos = body.find(delim, data_start)
        if pos < 0:
            return None
        pos += len(delim)
    return None


class Station(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"  # so that Expect: 100-continue gets its "100 Continue"

    def path_of(self, name):
        return os.path.join(self.server.folder, name)

    def read(self, name):
        p = self.path_of(name)
        if not os.path.exists(p):
            return None
        with open(p, "rb") as f:
            return f.read()

    def write(self, name, data):
        p = self.path_of(name)
        os.makedirs(os.path.dirname(p), exist_ok=True)
        with open(p, "wb") as f:
            f.write(data)

    def answer(self, code, body=b"", extra=(), kind="text/plain"):
        self.send_response(code)
        for k, v in extra:
            self.send_header(k, v)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def authorized(self):
        auth = self.headers.get("Authorization", "")
        if auth.startswith("Basic ") and base64.b64decode(auth[6:]) == self.server.credentials:
            return True
        self.answer(401, b"Unauthorized", [("WWW-Authenticate", 'Basic realm="IP station"')])
        return False

    def do_GET(self):
        if not self.authorized():
            return
        name = urlsplit(self.path).path.lstrip("/")
        if name == "file_download.cgi":
            config = self.read("config.txt") or b""
            if config and not config.endswith(b"\r\n"):
                config += b"\r\n"
            self.answer(200, config + (self.read("playlist.txt") or b""))
        elif name == "prg_upload.cgi":
            self.answer(200, b"OK" if self.read("firmware.bin") is not None else b"ERROR")
        elif name == "reset.cgi":
            self.answer(200, b"OK")
        elif name and name == os.path.basename(name) and self.read(os.path.join("sounds", name)) is not None:
            self.answer(200, self.read(os.path.join("headers", name)) + self.read(os.path.join("sounds", name)),
                        kind="application/octet-stream")
        else:
            self.answer(404, b"ERROR")

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))  # whole body before answering
        if not self.authorized():
            return
        name = urlsplit(self.path).path.lstrip("/")
        if self.headers.get("Content-Type", "").startswith("application/x-www-form-urlencoded") and body.startswith(b"t_yy="):
            self.write("time.txt", body)
            return self.answer(200, b"OK")
        boundary = re.search(r"boundary=(\S+)", self.headers.get("Content-Type", ""))
        data = file_part(body, boundary.group(1).encode()) if boundary else None
        stored = {"file_upload.cgi": "config.txt", "mp3_list_upload.cgi": "playlist.txt", "prg_upload.cgi": "firmware.bin"}
        if data is None or name not in stored and name != "mp3_upload.cgi":
            return self.answer(404 if data is not None else 400, b"ERROR")
        if name in stored:
            self.write(stored[name], data)
            return self.answer(200, b"OK")
        sound = os.path.basename(data[24:280].rstrip(b"\0").decode("latin-1")) if len(data) >= HEADER_SIZE else ""
        if not sound or int.from_bytes(data[20:24], "little") != len(data) - HEADER_SIZE:
            return self.answer(200, b"ERROR")
        self.write(os.path.join("headers", sound), data[:HEADER_SIZE])
        self.write(os.path.join("sounds", sound), data[HEADER_SIZE:])
        self.answer(200, b"OK")

    def log_request(self, code="-", size="-"):
        with open(self.path_of("requests.log"), "a") as f:
            f.write("%s %s %s\n" % (self.command, self.path, int(code)))

    def log_message(self, format, *args):
        pass


def main():
    ap = argparse.ArgumentParser(description="IP station stand-in")
    ap.add_argument("--port", type=int, required=True)
    ap.add_argument("--user", required=True)
    ap.add_argument("--password", required=True)
    ap.add_argument("--dir", required=True, help="folder that keeps what was uploaded")
    a = ap.parse_args()
    os.makedirs(a.dir, exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", a.port), Station)
    server.daemon_threads = True
    server.folder = a.dir
    server.credentials = ("%s:%s" % (a.user, a.password)).encode("utf-8")
    print("listening on 127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
