/* Stand-in for Windows' user32.dll: the two calls FormMain makes to drag its borderless window.
 * Windows' window manager is not rebuilt here; both calls do nothing, so pressing the mouse on
 * the window's panel runs without error under Mono. */
int ReleaseCapture(void)
{
	return 1;
}

long SendMessage(void *window, int message, long wParam, long lParam)
{
	(void)window;
	(void)message;
	(void)wParam;
	(void)lParam;
	return 0;
}
