/*
 * Stand-in for Windows user32.dll under Mono (mapped by <dllmap> in the desktop start's
 * .config files). Window messages that the program sends with SendMessage/PostMessage
 * (WMessage: command message 32868 to User.MHandler, WM_SYSCOMMAND close to a form) are handed
 * to the callback that the desktop host registers with User32Stub_SetTarget; the host delivers
 * them to its main window. The menu and system-colour calls have no Windows shell to act on
 * here and answer as a window without a system menu would; menu-rectangle and text-drawing calls
 * (TxInterface menus and combo boxes) do nothing.
 * Build: gcc -shared -fPIC -o libuser32stub.so user32.c
 */
typedef int (*user32stub_target)(int hWnd, unsigned int msg, int wParam, int lParam, int post);

static user32stub_target target = 0;

void User32Stub_SetTarget(user32stub_target cb)
{
	target = cb;
}

int SendMessage(int hWnd, unsigned int Msg, int wParam, int lParam)
{
	return target ? target(hWnd, Msg, wParam, lParam, 0) : 0;
}

int PostMessage(int hWnd, unsigned int Msg, int wParam, int lParam)
{
	return target ? target(hWnd, Msg, wParam, lParam, 1) : 0;
}

/* No system menus exist under Mono's Windows Forms. */
int GetSystemMenu(int hWnd, int bRevert) { return 0; }
int GetMenuItemCount(int hMenu) { return 0; }
int RemoveMenu(int hMenu, int nPosition, int wFlags) { return 0; }
int DeleteMenu(int hMenu, int nPosition, int wFlags) { return 0; }
int DestroyMenu(int hMenu) { return 0; }
int DrawMenuBar(int hWnd) { return 0; }
int EnableMenuItem(int hMenu, int nPosition, int wFlags) { return 0; }

/* Menu item rectangles are not known here: the call fails and leaves the rectangle as given. */
int GetMenuItemRect(void *hWnd, void *hMenu, unsigned int uItem, void *lprcItem) { return 0; }

/* Text is drawn by Windows Forms itself under Mono; nothing is drawn on a device context here. */
int DrawText(void *hdc, const void *lpString, int nCount, void *lpRect, unsigned int uFormat) { return 0; }

/* System settings and colours: nothing to read or change; report failure/unchanged. */
int SystemParametersInfo(unsigned int uiAction, unsigned int uiParam, void *pvParam, unsigned int fWinIni) { return 0; }
int SetSysColors(int nChanges, int nSysColor, int nColorValue) { return 0; }
int GetSysColor(int nIndex) { return 0; }
