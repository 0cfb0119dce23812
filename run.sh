#!/bin/bash
# Starts one program with a staff id, e.g. ./run.sh DailyReportOutput 1
set -e
cd "$(dirname "$0")"
case "$1" in
    DailyReportOutput) dir=DailyReportOutput ;;
    DailyReportRegister) dir=DailyReportRegister ;;
    ProcessDirective) dir=ProcessDirective ;;
    WrkPln) dir=WrkPln ;;
    PayMaster) dir=PayMaster ;;
    SellTakesResidual) dir=PayMaster/SellTakesResidual ;;
    *) echo "usage: $0 PROGRAM [社員ID]"; exit 2 ;;
esac
bin="$PWD/$dir/bin/Debug/net48"
[ -e "$bin/$1.exe" ] || dotnet build Enterprise.sln
cd "$bin"
shift_name=$1; shift
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a mono "$shift_name.exe" "$@"
fi
exec mono "$shift_name.exe" "$@"
