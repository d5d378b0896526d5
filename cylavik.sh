#!/usr/bin/env bash
# CylaVik on Linux: installs what is missing, builds, and then either runs the tests
# (`bash cylavik.sh test`) or starts the program on the stand-ins in stubs/
# (`bash cylavik.sh start [<file> sign|verify]`).
set -euo pipefail
cd "$(dirname "$0")"
RAIZ=$PWD
SERVICIO_DLL=$RAIZ/stubs/service/bin/Release/net10.0/CylaVikService.dll
SERVICIO_PID=""
XVFB_PID=""

instalar() {
    local faltan=()
    command -v mono >/dev/null || faltan+=(mono-complete)
    command -v Xvfb >/dev/null || faltan+=(xvfb)
    command -v gcc >/dev/null || faltan+=(gcc)
    command -v curl >/dev/null || faltan+=(curl)
    if [ ${#faltan[@]} -gt 0 ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${faltan[@]}"
    fi
}

compilar() {
    dotnet build "$RAIZ/src/CylaVik.csproj" -nologo -v q
    dotnet build "$RAIZ/stubs/service" -c Release -nologo -v q
}

# The signing-service stand-in on 127.0.0.1:3005, with its state in $1; not started twice.
servicio() {
    if ! curl -s -o /dev/null http://127.0.0.1:3005/parametersLocal; then
        mkdir -p "$1"
        dotnet "$SERVICIO_DLL" --state "$1" >"$1/servicio.log" 2>&1 &
        SERVICIO_PID=$!
        for _ in $(seq 60); do
            curl -s -o /dev/null http://127.0.0.1:3005/parametersLocal && break
            sleep 1
        done
    fi
    # Stand-in for the remote CSP/KSP: the users' keys go to Mono's key store.
    for pfx in "$1"/users/*.pfx; do
        certmgr -importKey -c -p cylavik My "$pfx" >/dev/null
    done
}

pantalla() {
    if [ -z "${DISPLAY:-}" ]; then
        Xvfb :77 -screen 0 1024x768x24 >/dev/null 2>&1 &
        XVFB_PID=$!
        export DISPLAY=:77
        sleep 2
    fi
}

terminar() {
    [ -z "$SERVICIO_PID" ] || kill "$SERVICIO_PID" 2>/dev/null || true
    [ -z "$XVFB_PID" ] || kill "$XVFB_PID" 2>/dev/null || true
}
trap terminar EXIT

case "${1:-}" in
    test)
        shift
        instalar
        compilar
        dotnet build "$RAIZ/tests/CylaVik.Tests" -nologo -v q
        PAQUETES=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
        # The console runs from the tests' folder, in its own AppDomain, with the legacy policy for
        # unhandled exceptions: when Mono aborts its timers' thread in the middle of a sort at the
        # end, the sort wraps the abort in another exception, and xunit's handler for it would
        # hang the unload or fail the exit.
        PRUEBAS=$RAIZ/tests/CylaVik.Tests/bin/Debug/net48
        cp "$PAQUETES"/xunit.runner.console/2.9.3/tools/net48/* "$PRUEBAS"/
        sed -i 's|<runtime>|<runtime><legacyUnhandledExceptionPolicy enabled="1" />|' "$PRUEBAS/xunit.console.exe.config"
        # The tests' own user profile: INI files, Mono's certificate and key stores.
        HOME=$(mktemp -d)
        export HOME
        export CYLAVIK_STUB_STATE=$HOME/servicio
        servicio "$CYLAVIK_STUB_STATE"
        pantalla
        MONO_IOMAP=all mono "$PRUEBAS/xunit.console.exe" "$PRUEBAS/CylaVik.Tests.dll" -appdomains denied -parallel none -noshadow "$@"
        ;;
    start)
        shift
        instalar
        compilar
        servicio "$RAIZ/stubs/service/state"
        # The basic INI (Globals.pathConfigBasic) points the program at the local environment.
        INI=$HOME/CylaVik/configBasic
        mkdir -p "$HOME/CylaVik"
        if [ ! -f "$INI" ]; then
            printf '[App]\nentorno = local\ntipo_otp = app\n' >"$INI"
        elif ! grep -Eq '^entorno *= *local *$' "$INI"; then
            sed -i -E '/^entorno *=/d; s/^\[App\]$/[App]\nentorno = local/' "$INI"
        fi
        pantalla
        cd "$RAIZ/src/bin/Debug"
        MONO_IOMAP=all mono CylaVik.exe "$@"
        ;;
    *)
        echo "uso: bash cylavik.sh test | start [<archivo> sign|verify]" >&2
        exit 2
        ;;
esac
