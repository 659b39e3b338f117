#!/usr/bin/env python3
"""Builds the string resource of the compiled page classes: mkres.py CHUNK_DIR OUT.res

The compiled page classes (ASP.*_aspx) call ReadStringResource() and WriteUTF8ResourceString(w, offset, length, ...).
Mono reads those bytes from the Win32 resource ID 101 (any type; RCDATA here), language 0, of the
page's assembly. The text is kept as chunk files in CHUNK_DIR named OFFSET-LENGTH-page.txt (for
example 00986-0302-globalactions.txt): each file's bytes go at OFFSET in one blob, padded with
spaces to LENGTH; gaps are spaces. A file longer than LENGTH, a bad name or two overlapping chunks
fail the build. With no chunk files the blob is one space. The .res is rewritten only when its bytes change, so builds stay incremental.
"""
import os
import re
import struct
import sys

NAME = re.compile(r"^(\d+)-(\d+)-[^/]+\.txt$")


def fail(folder, name, message):
    # MSBuild shows lines in this form as build errors.
    sys.exit(f"{os.path.join(folder, name)} : error MKRES: {message}")


def chunks(folder):
    out = []
    if not os.path.isdir(folder):
        return out
    for name in sorted(os.listdir(folder)):
        if not name.endswith(".txt"):
            continue
        m = NAME.match(name)
        if not m:
            fail(folder, name, "the name must be OFFSET-LENGTH-page.txt")
        offset, length = int(m.group(1)), int(m.group(2))
        with open(os.path.join(folder, name), "rb") as f:
            data = f.read()
        if len(data) > length:
            fail(folder, name, f"{len(data)} bytes, longer than its length {length}")
        out.append((offset, length, name, data.ljust(length, b" ")))
    out.sort()
    for (o1, l1, n1, _), (o2, _, n2, _) in zip(out, out[1:]):
        if o2 < o1 + l1:
            fail(folder, n2, f"overlaps {n1}")
    return out


def blob(items):
    # At least one byte: Mono's ReadStringResource() fails on an empty resource.
    size = max([1] + [o + l for o, l, _, _ in items])
    buf = bytearray(b" " * size)
    for offset, length, _, data in items:
        buf[offset:offset + length] = data
    return bytes(buf)


def entry(rtype, rid, data, flags):
    # DataSize, HeaderSize, TYPE and NAME as ordinals, DataVersion, MemoryFlags, LanguageId,
    # Version, Characteristics; the data is padded to a 4-byte boundary.
    header = struct.pack("<IIHHHHIHHII", len(data), 32, 0xFFFF, rtype, 0xFFFF, rid, 0, flags, 0, 0, 0)
    return header + data + b"\0" * (-len(data) % 4)


def main():
    if len(sys.argv) != 3:
        sys.exit(__doc__)
    folder, out = sys.argv[1], sys.argv[2]
    res = entry(0, 0, b"", 0) + entry(10, 101, blob(chunks(folder)), 0x30)
    old = None
    if os.path.exists(out):
        with open(out, "rb") as f:
            old = f.read()
    if old != res:
        os.makedirs(os.path.dirname(os.path.abspath(out)), exist_ok=True)
        with open(out, "wb") as f:
            f.write(res)


if __name__ == "__main__":
    main()
