#!/usr/bin/env bash
# On a clean checkout: installs what is missing, starts MariaDB, loads a fresh schema, builds and runs
# all tests (under Mono, with MONO_IOMAP=all for the code's "\\" paths).
set -euo pipefail
cd "$(dirname "$0")/.."
scripts/install.sh
scripts/setup-db.sh --reset
MONO_IOMAP=all dotnet test tests/ObreDor.PelviVel.Common.Tests "$@"
