# make test: builds the stand-in, the library, the example and the tests, and runs the tests under Mono.
# make example ARGS="URL MIME ...": runs the example under Mono.
export DOTNET_NOLOGO = 1
export DOTNET_CLI_TELEMETRY_OPTOUT = 1
export LD_LIBRARY_PATH := $(CURDIR)/stubs/browseui$(if $(LD_LIBRARY_PATH),:$(LD_LIBRARY_PATH))
STUB = stubs/browseui/libole32.so
RUNNER = $(shell dotnet nuget locals global-packages -l | sed "s/^global-packages: //")xunit.runner.console/2.9.3/tools/net48/xunit.console.exe

.PHONY: example test

$(STUB): stubs/browseui/browseui.c
	gcc -Wall -shared -fPIC -o $@ $<

example: $(STUB)
	@out=$$(dotnet build example/Example.csproj -v q -nologo) || { echo "$$out"; exit 1; }
	@mono example/bin/Debug/net48/Example.exe $(ARGS)

test: $(STUB)
	dotnet build example/Example.csproj
	dotnet build tests/BrowseUI.Tests.csproj
	mono $(RUNNER) tests/bin/Debug/net48/BrowseUI.Tests.dll -parallel none
