# Stand-in for Gmail's SMTP server (smtp.gmail.com:587), run by sunucular.sh with Debian's
# python3-aiosmtpd: STARTTLS required, any login accepted and recorded in logins.txt, each message
# saved as a numbered .eml file in the folder given.
# Usage: smtp_sunucusu.py CERT KEY FOLDER
import os
import signal
import ssl
import sys

from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

cert, key, folder = sys.argv[1:4]
context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.load_cert_chain(cert, key)
context.minimum_version = ssl.TLSVersion.TLSv1  # Mono's SmtpClient speaks TLS 1.0
context.set_ciphers("DEFAULT:@SECLEVEL=0")


def login(server, session, envelope, mechanism, auth_data):
    with open(os.path.join(folder, "logins.txt"), "a") as logins:
        logins.write("%s %s\n" % (mechanism, auth_data.login.decode()))
    return AuthResult(success=True)


class Mailbox:
    async def handle_DATA(self, server, session, envelope):
        number = len([f for f in os.listdir(folder) if f.endswith(".eml")]) + 1
        with open(os.path.join(folder, "%d.eml" % number), "wb") as message:
            message.write(envelope.original_content)
        return "250 OK"


controller = Controller(Mailbox(), hostname="127.0.0.1", port=587, server_hostname="smtp.gmail.com",
                        tls_context=context, require_starttls=True, authenticator=login, auth_required=True)
controller.start()
signal.sigwait([signal.SIGTERM, signal.SIGINT])
controller.stop()
