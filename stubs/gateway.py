#!/usr/bin/env python3
"""Stand-in for the card payment gateways (a billing service, not rebuilt): Link2Gov, PointAndPay, AuthorizeNet.

POST /link2gov, /pointandpay, /authorizenet take the form fields the site sends. Like any billing stand-in it
declines every charge unless a test has first called POST /approve, which lets the next one charge through
(if its card number, expiry and amount are well formed). GET /charges lists what it was sent.
Usage: gateway.py PORT
"""
import datetime, json, re, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

approvals = 0
charges = []


def check(card, month, year, amount):
    """The reason a charge is refused, or None."""
    if not (card.isdigit() and 13 <= len(card) <= 19):
        return "Invalid card number"
    try:
        if (int(year), int(month)) < (datetime.date.today().year, datetime.date.today().month):
            return "Card expired"
        if float(amount) <= 0:
            return "Invalid amount"
    except ValueError:
        return "Invalid expiration date or amount"
    if approvals == 0:
        return "Transaction declined"
    return None


class Gateway(BaseHTTPRequestHandler):
    def answer(self, text):
        body = text.encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.send_header("Connection", "close")
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        self.answer(json.dumps(charges))

    def do_POST(self):
        global approvals
        raw = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("ascii", "replace")
        form = {k: v[0] for k, v in urllib.parse.parse_qs(raw, keep_blank_values=True).items()}
        if self.path == "/approve":
            approvals += 1
            return self.answer("OK")
        if self.path == "/link2gov":
            card, month, year, amount = (form.get("AccountNumber", ""), form.get("ExpirationMonth", ""),
                                         form.get("ExpirationYear", ""), form.get("TransactionAmount", ""))
        else:
            exp = form.get("ExpDate", "")
            card, month, year, amount = form.get("CardNumber", ""), exp[:2], "20" + exp[2:], form.get("Amount", "")
        reason = check(card, month, year, amount.replace("$", "").replace(",", ""))
        transaction = "" if reason else "TX%05d" % (len(charges) + 1)
        charges.append({"path": self.path, "form": form, "transaction": transaction, "reason": reason})
        if not reason:
            approvals -= 1
        if self.path == "/link2gov":
            # answered URL-encoded, one setting a pair, as the site's Link2Gov code reads it
            pairs = "RC=0&RCString=Approved&TransactionID=" + transaction if not reason else "RC=1&RCString=" + reason
            return self.answer(re.sub("%[0-9A-F]{2}", lambda m: m.group().lower(), urllib.parse.quote_plus(pairs)))
        result = {"Result": "APPROVED", "TransactionCode": transaction} if not reason else {"Result": "DECLINED", "Reason": reason}
        self.answer(urllib.parse.urlencode(result))

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Gateway).serve_forever()
