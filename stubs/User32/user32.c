/* Plain stand-in for the Windows user32.dll functions that the suite calls through P/Invoke.
   Mono on Linux has no user32: X11 windows have no Windows system menu, so there is none to
   return and nothing to insert into. Built into bin/libuser32.so by User32.csproj; an
   assembly's .config maps "user32.dll" to it with a <dllmap>. */
#include <stdint.h>

/* HMENU GetSystemMenu(HWND hWnd, BOOL bRevert): no system menu, so NULL. */
void *GetSystemMenu(void *hWnd, int bRevert)
{
    return 0;
}

/* BOOL InsertMenu(HMENU, UINT uPosition, UINT uFlags, UINT_PTR uIDNewItem, LPCTSTR lpNewItem):
   there is no menu to insert into, so FALSE. */
int InsertMenu(void *hMenu, int uPosition, int uFlags, intptr_t uIDNewItem, const char *lpNewItem)
{
    return 0;
}
