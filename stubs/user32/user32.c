/* Stand-in for Windows' user32.dll, which Mono does not have: there is no Windows taskbar
   here, so FindWindow finds no window and ShowWindow changes nothing. */
int FindWindow(const void *className, const void *windowText) { return 0; }
int ShowWindow(int hwnd, int command) { return 0; }
