#!/usr/bin/env python3
"""Stand-in for the print service, which can't be had here.

Answers the two requests the dialogs make, from printers.json beside this file:
  POST /netzcore/location/service/printerForDrivers  (multipart field deviceID)
      -> {"printers": [{deviceID, printerName, siteName}, ...]}: the printers of the device's
         account, [] for an unknown device.
  POST /ralbevo/location/service/printerByID  (multipart field deviceID)
      -> {"printer": {...}}: the device's printer record, {} for an unknown device.
A request without deviceID gets 400. Listens with TLS on 443 (certificate made by setup.sh)
and plainly on 80, for every host name; PRINT_SERVICE_HTTPS_PORT and PRINT_SERVICE_HTTP_PORT
change the ports.
"""
import json
import os
import ssl
import threading
from email.parser import BytesParser
from email.policy import HTTP
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))


def load_accounts():
    with open(os.path.join(HERE, "printers.json"), encoding="utf-8") as f:
        return json.load(f)["accounts"]


def account_of(device_id):
    for account in load_accounts():
        if any(p["deviceID"] == device_id for p in account["printers"]):
            return account
    return None


def printer_for_drivers(device_id):
    account = account_of(device_id)
    printers = account["printers"] if account else []
    return {"printers": [{k: p[k] for k in ("deviceID", "printerName", "siteName")} for p in printers]}


def printer_by_id(device_id):
    account = account_of(device_id)
    records = [p for p in account["printers"] if p["deviceID"] == device_id] if account else []
    return {"printer": records[0] if records else {}}


ROUTES = {
    "/netzcore/location/service/printerForDrivers": printer_for_drivers,
    "/ralbevo/location/service/printerByID": printer_by_id,
}


def form_fields(content_type, body):
    """The fields of a multipart/form-data body, by name."""
    message = BytesParser(policy=HTTP).parsebytes(
        b"Content-Type: " + content_type.encode("latin-1") + b"\r\n\r\n" + body)
    if not message.is_multipart():
        return {}
    return {part.get_param("name", header="content-disposition"): part.get_content()
            for part in message.iter_parts()}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        route = ROUTES.get(self.path)
        if route is None:
            return self.answer(404, {"error": "not found"})
        device_id = form_fields(self.headers.get("Content-Type", ""), body).get("deviceID")
        if device_id is None:
            return self.answer(400, {"error": "deviceID is required"})
        self.answer(200, route(device_id.strip()))

    def answer(self, status, data):
        payload = json.dumps(data).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(payload)))
        self.end_headers()
        self.wfile.write(payload)


def main():
    https = ThreadingHTTPServer(("", int(os.environ.get("PRINT_SERVICE_HTTPS_PORT", 443))), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(os.path.join(HERE, "tls", "printservice.crt"), os.path.join(HERE, "tls", "printservice.key"))
    https.socket = context.wrap_socket(https.socket, server_side=True)
    http = ThreadingHTTPServer(("", int(os.environ.get("PRINT_SERVICE_HTTP_PORT", 80))), Handler)
    threading.Thread(target=http.serve_forever, daemon=True).start()
    print("print service stand-in: https on %d, http on %d" % (https.server_port, http.server_port), flush=True)
    https.serve_forever()


if __name__ == "__main__":
    main()
