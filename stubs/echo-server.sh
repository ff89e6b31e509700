#!/usr/bin/env bash
# Stand-in for the server that St07Ap sends lines to: answers each line with the same line (an echo).
# Uses socat from Debian's packages (apt-get install socat). It listens on this machine only,
# at the port given, or 50007, the default of the ServerPort setting.
exec socat TCP-LISTEN:"${1:-50007}",bind=127.0.0.1,reuseaddr,fork EXEC:cat
