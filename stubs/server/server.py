#!/usr/bin/env python3
# Stand-in for the servers the program calls: the update site (version.xml, KeepMoney.gz), the
# sponsor list (adsense.xml), the exchange-rate page, and an SMTP sink for the feedback mail.
# The program reaches the web ones through http_proxy, so each request is answered by its host
# from the files under www/<host>/<path>. Each mail received is kept as a file in mail/.
import http.server, os, socketserver, sys, threading, time, urllib.parse

ROOT = os.path.dirname(os.path.abspath(__file__))


class Web(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        host = url.hostname or self.headers.get('Host', '').split(':')[0]
        path = os.path.normpath(os.path.join(ROOT, 'www', host, url.path.lstrip('/')))
        if not path.startswith(os.path.join(ROOT, 'www')) or not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, 'rb') as f:
            data = f.read()
        self.send_response(200)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


class Smtp(socketserver.StreamRequestHandler):
    def reply(self, text):
        self.wfile.write((text + '\r\n').encode())

    def handle(self):
        self.reply('220 localhost')
        message = []
        while True:
            line = self.rfile.readline()
            if not line:
                return
            command = line.decode('utf-8', 'replace').strip().upper()
            if command.startswith(('EHLO', 'HELO')):
                self.reply('250 localhost')
            elif command == 'DATA':
                self.reply('354 end with .')
                for data in iter(self.rfile.readline, b''):
                    if data.rstrip(b'\r\n') == b'.':
                        break
                    message.append(data)
                os.makedirs(os.path.join(ROOT, 'mail'), exist_ok=True)
                name = os.path.join(ROOT, 'mail', '%d.eml' % (time.time() * 1000))
                with open(name, 'wb') as f:
                    f.writelines(message)
                message = []
                self.reply('250 kept')
            elif command == 'QUIT':
                self.reply('221 bye')
                return
            else:
                self.reply('250 ok')


class Server(socketserver.ThreadingMixIn, socketserver.TCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == '__main__':
    web_port = int(sys.argv[1]) if len(sys.argv) > 1 else 8089
    smtp_port = int(sys.argv[2]) if len(sys.argv) > 2 else 2525
    smtp = Server(('127.0.0.1', smtp_port), Smtp)
    threading.Thread(target=smtp.serve_forever, daemon=True).start()
    Server(('127.0.0.1', web_port), Web).serve_forever()
