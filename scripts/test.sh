#!/usr/bin/env bash
# On a clean checkout: installs what is missing, starts MariaDB, loads a fresh schema, builds and runs
# all tests (under Mono, with MONO_IOMAP=all for the code's "\\" paths).
set -euo pipefail
cd "$(dirname "$0")/.."
export LC_ALL=C.UTF-8   # Mono's Encoding.Default, which the code writes its cached scripts in, follows the locale
scripts/install.sh
scripts/setup-db.sh --reset
rm -rf tests/ObreDor.PelviVel.Common.Tests/bin/Debug/net48/Files   # the attachment and cache files of the database just reset
MONO_IOMAP=all dotnet test tests/ObreDor.PelviVel.Common.Tests "$@"
