#!/usr/bin/env python3
"""Builds the spring catalogue database DTSP_nonepass.sqlite, which ManagerAppScript opens.

One table per spring type of WireTypeEntity, with the columns that the app reads. The rows are
samples made up for the app to run on, not a maker's catalogue: for each type a few diameters and
a few lengths per diameter. "---" in an fmm column means that type has no limit for that service
life; fmm30 is 999 in the smallest SWC and SWG rows, which locks the 30万回 toggle.
Usage: build_db.py OUTPUT
"""
import os
import sqlite3
import sys

# type: (load factor, fmm100, fmm50, fmm30 as shares of the free length; None writes "---")
TYPES = {
    "SWY": (0.6, 0.40, None, 0.48), "SWU": (1.0, 0.36, None, 0.44), "SWR": (1.6, 0.32, None, 0.40),
    "SWS": (2.4, 0.28, None, 0.36), "SWX": (3.2, 0.25, None, None),
    "SWC": (0.5, 0.40, 0.45, 0.50), "SWF": (0.8, 0.40, 0.45, 0.50), "SWL": (1.2, 0.32, 0.36, 0.40),
    "SWM": (1.8, 0.30, 0.34, 0.38), "SWH": (2.6, 0.24, 0.28, 0.32), "SWB": (3.6, 0.20, 0.24, 0.28),
    "SWG": (0.4, 0.45, 0.50, 0.55), "SWZ": (4.5, 0.18, 0.21, 0.24), "SWV": (5.5, 0.16, 0.19, 0.22),
}
# diameter D1: the free lengths L it comes in
SIZES = {10: (25, 40, 60), 16: (30, 50, 75), 20: (40, 60, 100)}
COLUMNS = "NO TEXT, D1 REAL, d2 REAL, L REAL, Lmin REAL, N_mm REAL, kgf_mm REAL, fmm100, fmm50, fmm30"


def rows(spring_type):
    load, *shares = TYPES[spring_type]
    for d1, lengths in SIZES.items():
        for length in lengths:
            kgf_mm = round(load * d1 * d1 / length, 2)
            fmm = ["---" if s is None else round(length * s, 1) for s in shares]
            if spring_type in ("SWC", "SWG") and d1 == 10:
                fmm[2] = 999
            yield (f"{spring_type} {d1}-{length}", d1, d1 / 2, length, round(length * 0.4, 1),
                   round(kgf_mm * 9.80665, 2), kgf_mm, *fmm)


def main(path):
    if os.path.exists(path):
        os.remove(path)
    with sqlite3.connect(path) as db:
        for spring_type in TYPES:
            db.execute(f"create table {spring_type} ({COLUMNS})")
            db.executemany(f"insert into {spring_type} values (?,?,?,?,?,?,?,?,?,?)", rows(spring_type))


if __name__ == "__main__":
    main(sys.argv[1])
