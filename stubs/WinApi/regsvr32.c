/* Stand-in for the Windows host program Regsvr32, which (un)registers COM servers: the tender
 * program's /reginstall and /unregister run "Regsvr32 /s /u <windir>/System32/BZPreview.dll".
 * There is no COM here and no such server, so it does nothing and succeeds. */
int main(int argc, char **argv)
{
    return 0;
}
