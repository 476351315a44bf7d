"""Stand-in for the Dorbetra server the client posts scanned checks to, for local runs and tests.

Usage: python3 stubs/dorbetra_server.py PORT FOLDER
Listens on 127.0.0.1:PORT; stores NNNN_front.tif, NNNN_back.tif and a line in checks.txt in FOLDER.
"""
import base64
import binascii
import os
import re
import sys
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

REQUIRED = ("userName", "PropId", "Micrline", "FrontImage", "BackImage")
LINE = ("userName", "PropId", "Micrline", "DeviceType", "SSN")
lock = threading.Lock()


def store(folder, fields, front, back):
    """Save one check under the next free number and return that number."""
    with lock:
        os.makedirs(folder, exist_ok=True)
        used = [int(m.group(1)) for f in os.listdir(folder) if (m := re.match(r"(\d+)_(front|back)\.tif$", f))]
        number = max(used, default=0) + 1
        for side, data in (("front", front), ("back", back)):
            with open(os.path.join(folder, f"{number:04d}_{side}.tif"), "wb") as f:
                f.write(data)
        values = [str(number)] + [re.sub(r"[\t\r\n]", " ", fields.get(k, "")) for k in LINE]
        with open(os.path.join(folder, "checks.txt"), "a", encoding="utf-8") as f:
            f.write("\t".join(values) + "\n")
    return number


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"  # answers "Expect: 100-continue" at once
    folder = "."

    def log_message(self, *args):
        pass

    def reply(self, code, body=""):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(data)

    def do_HEAD(self):
        self.reply(200)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        try:
            root = ET.fromstring(body)
        except ET.ParseError:
            return self.reply(400, "<Error>body is not XML</Error>")
        if root.tag.rsplit("}", 1)[-1] != "ScannedData":
            return self.reply(400, "<Error>root is not ScannedData</Error>")
        fields = {child.tag.rsplit("}", 1)[-1]: child.text or "" for child in root}
        for name in REQUIRED:
            if not fields.get(name):
                return self.reply(200, f"<SqlException><Error>{name} is empty</Error></SqlException>")
        try:
            front, back = (base64.b64decode(fields[k]) for k in ("FrontImage", "BackImage"))
        except (binascii.Error, ValueError):
            return self.reply(400, "<Error>image is not Base64</Error>")
        number = store(self.folder, fields, front, back)
        self.reply(200, f"<Stored><Number>{number}</Number></Stored>")


if __name__ == "__main__":
    if len(sys.argv) != 3:
        sys.exit(__doc__)
    Handler.folder = sys.argv[2]
    os.makedirs(Handler.folder, exist_ok=True)
    try:
        ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
    except KeyboardInterrupt:
        pass
