"""FTP server for the FTP tests: pyftpdlib on 127.0.0.1 at a free port (printed first), serving
the folder given as the first argument to the user "milalia" (all rights) and the user "leitor"
(read only). Password "segredo" for both."""
import logging
import sys

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        # Mono's FtpWebRequest asks SIZE before it switches to binary, and pyftpdlib refuses
        # SIZE in ASCII mode: answer in either mode, as most servers do.
        mode, self._current_type = self._current_type, 'i'
        try:
            return FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = mode


logging.basicConfig(level=logging.WARNING)
authorizer = DummyAuthorizer()
authorizer.add_user('milalia', 'segredo', sys.argv[1], perm='elradfmw')
authorizer.add_user('leitor', 'segredo', sys.argv[1], perm='elr')
Handler.authorizer = authorizer
server = FTPServer(('127.0.0.1', 0), Handler)
print(server.socket.getsockname()[1], flush=True)
server.serve_forever()
