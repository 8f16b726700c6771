/* Stand-in for the core library that the game's installation puts in core\ beside the
 * launcher. It exports the four calls that Window1 makes; its "server" is the patch list in
 * core\patches.xml, and an install batch is only written to core\installs.log. */
#include <windows.h>
#include <stdio.h>

static BOOL g_connected = FALSE;

__declspec(dllexport) BOOL WINAPI Connect3(int *eResponse_ret, const wchar_t *sCoreServerAddr,
                                           const wchar_t *sUILocale, const wchar_t *sAvailPatchManifestLocale,
                                           const wchar_t *sClientName, long long *rllClientGUID_ret_opt,
                                           const wchar_t *sSupportedTasks, wchar_t *sConnectionStateItemHandle_ret_opt,
                                           int iConnectionStateItemHandleMaxLen_opt, void (WINAPI *fOnCloseCB)(void))
{
    if (sCoreServerAddr == NULL || sCoreServerAddr[0] == L'\0')
    {
        *eResponse_ret = 3; /* CCR_ERROR */
        return FALSE;
    }
    g_connected = TRUE;
    *eResponse_ret = 1; /* CCR_SUCCESS */
    *rllClientGUID_ret_opt = GetCurrentProcessId();
    if (sConnectionStateItemHandle_ret_opt != NULL && iConnectionStateItemHandleMaxLen_opt > 0)
    {
        lstrcpynW(sConnectionStateItemHandle_ret_opt, L"core-1", iConnectionStateItemHandleMaxLen_opt);
    }
    return TRUE;
}

__declspec(dllexport) BOOL WINAPI Disconnect(void)
{
    g_connected = FALSE;
    return TRUE;
}

__declspec(dllexport) BOOL WINAPI ItemEnumPatches(const wchar_t *sUserName, const wchar_t *sContentId,
                                                  const wchar_t *sVersion, wchar_t *sAvailPatchesXML_ret,
                                                  int iAvailPatchesXMLMaxLen)
{
    char buffer[64 * 1024];
    FILE *file;
    size_t length;
    int written;

    if (!g_connected)
    {
        return FALSE;
    }
    file = fopen("core\\patches.xml", "rb");
    if (file == NULL)
    {
        return FALSE;
    }
    length = fread(buffer, 1, sizeof(buffer), file);
    fclose(file);
    if (length == sizeof(buffer) || iAvailPatchesXMLMaxLen < 2)
    {
        return FALSE;
    }
    /* Leave room for the terminating null. */
    written = MultiByteToWideChar(CP_UTF8, 0, buffer, (int)length, sAvailPatchesXML_ret, iAvailPatchesXMLMaxLen - 1);
    if (written == 0)
    {
        return FALSE;
    }
    sAvailPatchesXML_ret[written] = L'\0';
    return TRUE;
}

__declspec(dllexport) BOOL WINAPI ItemInstallStartBatch(const wchar_t *sUserName, const wchar_t *sInstallContentManifestXML,
                                                        int *eResponse_ret, long long ulWaitForPID_opt,
                                                        const wchar_t *sOnFinishCmdLine_opt)
{
    FILE *log;

    if (!g_connected || sInstallContentManifestXML == NULL || sInstallContentManifestXML[0] == L'\0')
    {
        *eResponse_ret = 4; /* INCR_ERROR */
        return FALSE;
    }
    log = fopen("core\\installs.log", "a");
    if (log == NULL)
    {
        *eResponse_ret = 4; /* INCR_ERROR */
        return FALSE;
    }
    fprintf(log, "%lld %ls %ls\n", ulWaitForPID_opt,
            sOnFinishCmdLine_opt != NULL ? sOnFinishCmdLine_opt : L"", sInstallContentManifestXML);
    fclose(log);
    *eResponse_ret = 3; /* INCR_WAITING */
    return TRUE;
}
