/* Stand-in for the game's executable, which the launcher's Play button starts: it only
 * says that the game has started, and exits. */
#include <windows.h>

int WINAPI WinMain(HINSTANCE hInstance, HINSTANCE hPrevInstance, LPSTR lpCmdLine, int nShowCmd)
{
    MessageBoxW(NULL, L"The game has started.", L"Game", MB_OK | MB_ICONINFORMATION);
    return 0;
}
