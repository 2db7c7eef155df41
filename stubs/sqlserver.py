#!/usr/bin/env python3
"""Stand-in for SQL Server, so that FenbeRio's database jobs run where no SQL Server does.

It is not SQL Server. It speaks the part of TDS 7.4 that the SqlClient of .NET and Mono uses
(pre-login without TLS, LOGIN7, SQL batches, and RPC calls to sp_executesql and
master.dbo.sp_MShasdbaccess) and runs the SQL on SQLite, one file a database: DATA/NAME.db.
The T-SQL runs as SQLite takes it, with GETDATE added, the dbo. prefix dropped and ISNULL(
read as SQLite's IFNULL( (SQLite parses the word ISNULL as an operator, so no function of that
name can be called).

    python3 stubs/sqlserver.py --port 1433 --data stubs/data --user sa --password SENHA --create LOJA

--create makes DATA/LOJA.db from stubs/schema.sql when it is missing; the program then reaches
the server as 127.0.0.1,1433.
"""
import argparse
import datetime
import os
import re
import socket
import sqlite3
import struct
import threading

SYSTEM_DATABASES = ["master", "tempdb", "model", "msdb"]
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
NVARCHAR = 0xE7
SP_EXECUTESQL = 10


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def done(status=0, count=0):
    return struct.pack("<BHHQ", 0xFD, status, 0, count)


def error(number, message, severity=16):
    body = (struct.pack("<iBB", number, 1, severity) + us_varchar(message)
            + b_varchar("sqlserver.py") + b_varchar("") + struct.pack("<i", 1))
    return struct.pack("<BH", 0xAA, len(body)) + body + done(0x02)


def envchange(kind, new, old=b"\x00"):
    body = bytes([kind]) + new + old
    return struct.pack("<BH", 0xE3, len(body)) + body


def results(cursor):
    """COLMETADATA (each column NVARCHAR(4000)), one ROW a row, DONE with the row count."""
    if cursor.description is None:
        return done(0x10, max(cursor.rowcount, 0))
    out = [struct.pack("<BH", 0x81, len(cursor.description))]
    for column in cursor.description:
        out.append(struct.pack("<IHBH", 0, 0x01, NVARCHAR, 8000) + COLLATION + b_varchar(column[0][:128]))
    count = 0
    for row in cursor:
        out.append(b"\xD1")
        for value in row:
            if value is None:
                out.append(b"\xFF\xFF")
            else:
                data = str(value).encode("utf-16-le")
                out.append(struct.pack("<H", len(data)) + data)
        count += 1
    out.append(done(0x10, count))
    return b"".join(out)


def prelogin():
    """VERSION, ENCRYPTION = 0x02 (not supported, so the client uses no TLS), INSTOPT, MARS."""
    options = [(0x00, bytes([15, 0, 0x07, 0xD0, 0, 0])), (0x01, b"\x02"), (0x02, b"\x00"), (0x04, b"\x00")]
    offset = len(options) * 5 + 1
    head, body = b"", b""
    for token, value in options:
        head += struct.pack(">BHH", token, offset + len(body), len(value))
        body += value
    return head + b"\xFF" + body


class Session:
    def __init__(self, sock, settings):
        self.sock = sock
        self.settings = settings
        self.packet_size = 4096
        self.db = None

    def receive(self, size):
        data = b""
        while len(data) < size:
            chunk = self.sock.recv(size - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def read_message(self):
        """Joins packets up to the one with the end-of-message bit; the reset bit is ignored."""
        message = b""
        while True:
            kind, status, length = struct.unpack(">BBH", self.receive(8)[:4])
            message += self.receive(length - 8)
            if status & 0x01:
                return kind, message

    def send(self, payload):
        room = self.packet_size - 8
        chunks = [payload[i:i + room] for i in range(0, len(payload), room)] or [b""]
        for number, chunk in enumerate(chunks, 1):
            status = 1 if number == len(chunks) else 0
            self.sock.sendall(struct.pack(">BBHHBB", 0x04, status, len(chunk) + 8, 0, number % 256, 0) + chunk)

    def login(self, data):
        """Checks the one login and opens the database; returns the reply and whether it passed."""
        def field(position):
            offset, length = struct.unpack_from("<HH", data, position)
            return data[offset:offset + 2 * length]

        user = field(40).decode("utf-16-le")
        # Each password byte is nibble-swapped and XORed with 0xA5 by the client.
        password = bytes((((b ^ 0xA5) << 4) & 0xF0) | ((b ^ 0xA5) >> 4) for b in field(44)).decode("utf-16-le")
        database = field(68).decode("utf-16-le") or "master"
        if user != self.settings.user or password != self.settings.password:
            return error(18456, "Login failed for user '%s'." % user, 14), False
        if database.lower() in SYSTEM_DATABASES:
            path = ":memory:"
        else:
            path = os.path.join(self.settings.data, database + ".db")
            if not os.path.exists(path):
                return error(4060, 'Cannot open database "%s" requested by the login. The login failed.' % database, 11), False
        self.db = sqlite3.connect(path, isolation_level=None, check_same_thread=False, timeout=30)
        self.db.create_function("GETDATE", 0, lambda: datetime.datetime.now().strftime("%Y-%m-%d %H:%M:%S"))
        self.packet_size = struct.unpack_from("<I", data, 8)[0] or 4096
        ack = b"\x01" + bytes([0x74, 0x00, 0x00, 0x04]) + b_varchar("sqlserver.py") + bytes([15, 0, 0x07, 0xD0])
        reply = (envchange(1, b_varchar(database), b_varchar("master"))
                 + envchange(7, bytes([len(COLLATION)]) + COLLATION)
                 + struct.pack("<BH", 0xAD, len(ack)) + ack
                 + envchange(4, b_varchar(str(self.packet_size)), b_varchar("4096"))
                 + done())
        return reply, True

    def run(self, sql, parameters):
        try:
            sql = re.sub(r"(?i)\bISNULL\s*\(", "IFNULL(", re.sub(r"(?i)\bdbo\.", "", sql))
            return results(self.db.execute(sql, parameters))
        except sqlite3.Error as e:
            return error(50000, str(e))

    def batch(self, data):
        # ALL_HEADERS comes first; its first DWORD is its own length.
        start = struct.unpack_from("<I", data, 0)[0]
        return self.run(data[start:].decode("utf-16-le"), {})

    def rpc(self, data):
        position = struct.unpack_from("<I", data, 0)[0]
        length = struct.unpack_from("<H", data, position)[0]
        position += 2
        if length == 0xFFFF:
            procedure = struct.unpack_from("<H", data, position)[0]
            position += 2
        else:
            procedure = data[position:position + 2 * length].decode("utf-16-le")
            position += 2 * length
        position += 2  # option flags
        if isinstance(procedure, str) and procedure.lower().endswith("sp_mshasdbaccess"):
            names = SYSTEM_DATABASES + sorted(f[:-3] for f in os.listdir(self.settings.data) if f.endswith(".db"))
            return self.run("SELECT name FROM (%s)" % " UNION ALL ".join("SELECT ? AS name" for _ in names), names)
        if procedure != SP_EXECUTESQL:
            return error(2812, "Could not find stored procedure '%s'." % procedure)
        values = []
        while position < len(data):
            length = data[position]
            name = data[position + 1:position + 1 + 2 * length].decode("utf-16-le")
            position += 1 + 2 * length + 1  # name, status flags
            if data[position] != NVARCHAR:
                return error(50000, "sqlserver.py takes only NVARCHAR parameters (%s)." % name)
            position += 1 + 2 + len(COLLATION)  # type, max length, collation
            length = struct.unpack_from("<H", data, position)[0]
            position += 2
            value = None if length == 0xFFFF else data[position:position + length].decode("utf-16-le")
            position += 0 if length == 0xFFFF else length
            values.append((name.lstrip("@"), value))
        # @stmt, @params, then each value by its name.
        return self.run(values[0][1], dict(values[2:]))

    def serve(self):
        try:
            while True:
                kind, data = self.read_message()
                if kind == 0x12:
                    self.send(prelogin())
                elif kind == 0x10:
                    reply, passed = self.login(data)
                    self.send(reply)
                    if not passed:
                        break
                elif kind == 0x01:
                    self.send(self.batch(data))
                elif kind == 0x03:
                    self.send(self.rpc(data))
                elif kind == 0x06:
                    self.send(done(0x20))
                else:
                    self.send(error(50000, "sqlserver.py does not take packet type %d." % kind))
        except (EOFError, OSError):
            pass
        finally:
            self.sock.close()
            if self.db is not None:
                self.db.close()


def main():
    parser = argparse.ArgumentParser(description="Stand-in for SQL Server on SQLite, for FenbeRio.")
    parser.add_argument("--port", type=int, default=1433)
    parser.add_argument("--data", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "data"),
                        help="folder of the SQLite files, one a database")
    parser.add_argument("--user", default="sa")
    parser.add_argument("--password", required=True)
    parser.add_argument("--create", action="append", default=[], metavar="DATABASE",
                        help="create DATA/DATABASE.db from schema.sql when it is missing")
    settings = parser.parse_args()
    os.makedirs(settings.data, exist_ok=True)
    schema = os.path.join(os.path.dirname(os.path.abspath(__file__)), "schema.sql")
    for name in settings.create:
        path = os.path.join(settings.data, name + ".db")
        if not os.path.exists(path):
            with open(schema) as script, sqlite3.connect(path) as db:
                db.executescript(script.read())
    server = socket.create_server(("127.0.0.1", settings.port))
    print("listening on 127.0.0.1,%d" % settings.port, flush=True)
    while True:
        sock, _ = server.accept()
        threading.Thread(target=Session(sock, settings).serve, daemon=True).start()


if __name__ == "__main__":
    main()
