#!/bin/bash
# Builds gensyms-rl78, then runs it as a user does on small symbol tables written here.
cd "$(dirname "$0")/.."
d=src/StackFrameViewer/common/general/gensyms-rl78
dotnet build -nologo -v q $d || exit 1
g=$d/bin/Debug/net10.0/gensyms-rl78 t=$(mktemp -d) p=0 f=0
check() {
    if [ "$2" = "$3" ]; then p=$((p+1)); else f=$((f+1)); echo "FAIL $1: got [$2]"; fi
}

printf '#05\n;FF     LOCAL\n0100100_x\n;FF     PUBLIC\n0100216_main\n020ABCD_buf\n;FF     EXTERN\n0100300_y\n' > $t/a.sym
check "PUBLIC entries as nm lines" "$($g $t/a.sym; echo $?)" $'00000216 T _main\n0000ABCD T _buf\n0'
check "no argument" "$($g 2>&1; echo $?)" $'usage: gensyms-rl78 <symbol-table-filename>\n1'
printf '#04\n;FF     PUBLIC\n0100216_main\n' > $t/c.sym
check "not a symbol table" "$($g $t/c.sym 2>$t/e; echo $?; grep -c 'not a symbol table file' $t/e)" $'1\n1'

rm -rf $t
echo "$p passed, $f failed"
[ $f = 0 ]
