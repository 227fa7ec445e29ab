/*
 * Stand-in for the handheld shell's gesture API (aygshell.dll, SHRecognizeGesture), written for this
 * project from its callers in the forms. Mono loads it as libaygshell.so from the program's folder.
 * Over X11 it answers GN_CONTEXTMENU (1000) when the right button is down, or when the left button
 * stays down without moving for about half a second (tap-and-hold); else 0 as soon as the button is
 * released or the pointer moves. As on the handheld, the answer is returned only where the
 * SHRGINFO flags ask for it (SHRG_RETURNCMD); else the gesture goes to a window as a notification,
 * which nothing here answers, so the call returns 0.
 */
#include <stdlib.h>
#include <time.h>
#include <X11/Xlib.h>

#define GN_CONTEXTMENU 1000
#define SHRG_RETURNCMD 1
#define HOLD_MILLISECONDS 500
#define STEP_MILLISECONDS 20
#define MOVE_TOLERANCE 4

static Display *display;

/* SHRGINFO as the forms' NativeLayout marshals it. */
typedef struct
{
    unsigned int cbSize;
    void *hwndClient;
    int x, y;
    unsigned int dwFlags;
} SHRGINFO;

static unsigned int query_pointer(int *x, int *y)
{
    Window root, child;
    int window_x, window_y;
    unsigned int mask = 0;
    XQueryPointer(display, DefaultRootWindow(display), &root, &child, x, y, &window_x, &window_y, &mask);
    return mask;
}

static unsigned int recognize(void)
{
    struct timespec step = { 0, STEP_MILLISECONDS * 1000000L };
    int start_x, start_y, x, y, waited;
    unsigned int mask;

    if (display == NULL && (display = XOpenDisplay(NULL)) == NULL)
        return 0;

    mask = query_pointer(&start_x, &start_y);
    if (mask & Button3Mask)
        return GN_CONTEXTMENU;

    for (waited = 0; waited < HOLD_MILLISECONDS; waited += STEP_MILLISECONDS)
    {
        if (!(mask & Button1Mask))
            return 0;
        nanosleep(&step, NULL);
        mask = query_pointer(&x, &y);
        if (abs(x - start_x) > MOVE_TOLERANCE || abs(y - start_y) > MOVE_TOLERANCE)
            return 0;
    }
    return (mask & Button1Mask) ? GN_CONTEXTMENU : 0;
}

unsigned int SHRecognizeGesture(SHRGINFO *info)
{
    unsigned int gesture = recognize();
    return (info->dwFlags & SHRG_RETURNCMD) ? gesture : 0;
}
