@echo off
rem The start on Windows: builds the launcher into game\pc with the stand-ins for the core library,
rem its patch list and the game, writes the registry value that the game's installer would write,
rem and starts the launcher. Run it from the repo root in an elevated prompt (HKLM needs it).
setlocal
dotnet build src\Launcher.csproj -o game\pc || exit /b 1
if not exist game\pc\core mkdir game\pc\core
gcc -shared -o game\pc\core\EACore.dll stubs\EACore.c || exit /b 1
gcc -mwindows -o game\pc\CreateGame.exe stubs\CreateGame.c || exit /b 1
copy /y stubs\patches.xml game\pc\core\ >nul || exit /b 1
rem DoPatch appends "pc" to this value, so it keeps its trailing backslash (doubled before the quote).
reg add "HKLM\Software\EA Play\Create" /v "Install Dir" /t REG_SZ /d "%CD%\game\\" /reg:64 /f || exit /b 1
cd /d game\pc
start "" Launcher.exe
