/* Stand-in for the Windows host's user32.dll, which Mono lacks: the one function that
   PhotoFileOrganizer calls. No hook is ever set here, so it fails as Windows does then. */
int UnhookWindowsHookEx(int idHook)
{
	return 0;
}
