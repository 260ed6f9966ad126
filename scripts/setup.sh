#!/usr/bin/env bash
# One-time setup of this machine (Debian, as root): Mono with its Windows Forms, Xvfb, gcc for the
# Win32 forwarder, CUPS with one print queue for the stand-in's plot devices.
set -e
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq mono-devel libgdiplus xvfb xauth gcc cups cups-client cups-bsd >/dev/null
bash "$(dirname "$0")/printer.sh"
