/* Stand-in for Windows CE's coredll.dll: only keybd_event, which ClipBoardTextBox calls to press
   Ctrl+C, Ctrl+X, Ctrl+V and Ctrl+Z. The keys go through the X server's XTEST extension to the
   window that has the focus, as they did on the device. */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>

#define VK_CONTROL 17
#define KEYEVENTF_KEYUP 0x02

static Display *pDisplay = NULL;

void keybd_event(unsigned char bVk, unsigned char bScan, unsigned int dwFlags, unsigned int dwExtraInfo)
{
	KeySym iKeySym = (bVk == VK_CONTROL) ? XK_Control_L : XK_A + (bVk - 'A');

	if (pDisplay == NULL)
	{
		pDisplay = XOpenDisplay(NULL);
		if (pDisplay == NULL)
		{
			return;
		}
	}
	XTestFakeKeyEvent(pDisplay, XKeysymToKeycode(pDisplay, iKeySym), (dwFlags & KEYEVENTF_KEYUP) ? False : True, 0);
	XFlush(pDisplay);
}
