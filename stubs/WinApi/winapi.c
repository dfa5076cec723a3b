/* Stand-in for the Windows API entry points (shell32, user32) that the tender program's start
 * passes through (Program.Install, Program.ExistRunningInstance). Mono has no such libraries;
 * BrivoFen.exe.config maps them here with <dllmap>. There is no Explorer to tell about new file
 * associations and no other program's window to raise, so each call only reports success. */

/* shell32: announces changed file associations to Explorer. */
void SHChangeNotify(unsigned int eventId, unsigned int flags, void *item1, void *item2)
{
}

/* user32: shows the window of the program's other instance (3 = maximized). */
int ShowWindowAsync(void *hWnd, int cmdShow)
{
    return 1;
}

/* user32: brings the window of the program's other instance to the front. */
int SetForegroundWindow(void *hWnd)
{
    return 1;
}
