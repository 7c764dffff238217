#!/bin/bash
# Starts the stand-ins (the ObSp database and the shop on 127.0.0.1:$SHOP_PORT, 8080 by default)
# and the program, from the folder that holds its configure.ini, on the display in $DISPLAY.
set -e
cd "$(dirname "$0")"
port="${SHOP_PORT:-8080}"
bash stubs/obsp/setup.sh
dotnet build Konektor/Konektor.csproj -nologo -v q -clp:ErrorsOnly
dotnet build stubs/ShopServer/ShopServer.csproj -nologo -v q -clp:ErrorsOnly
mono stubs/ShopServer/bin/Debug/net48/ShopServer.exe "$port" stubs/ShopServer/shop.json &
trap "kill $!" EXIT
cd Konektor/bin/Debug/net48
MONO_IOMAP=all mono Konektor.exe
