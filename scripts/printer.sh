#!/usr/bin/env bash
# Starts the print service when it isn't running and adds the queue "Plotter" that the host
# stand-in lists as a plot device.
pgrep -x cupsd >/dev/null || cupsd
for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
lpstat -p Plotter >/dev/null 2>&1 || lpadmin -p Plotter -E -v lpd://localhost/none -m drv:///sample.drv/generic.ppd 2>/dev/null
lpstat -p Plotter
