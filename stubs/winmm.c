/* Stand-in for winmm.dll's mixer functions: two mixers (handle: mixer + 1), each with a speakers
   line (ID 0) holding a mute control (ID 16 + mixer) whose value lasts for the process. */
#include <stdint.h>
#pragma pack(1)
typedef struct { unsigned cbStruct, dwDestination, dwSource, dwLineID, fdwLine; intptr_t dwUser; unsigned dwComponentType; } MIXERLINE;
typedef struct { unsigned cbStruct, dwLineID, dwControlType, cControls, cbmxctrl, *pamxctrl; } MIXERLINECONTROLS;
typedef struct { unsigned cbStruct, dwControlID, cChannels; intptr_t hwndOwner; unsigned cbDetails, *paDetails; } MIXERCONTROLDETAILS;
static unsigned opened[2], muted[2];
// m: the open mixer of handle h; else MMSYSERR_INVALHANDLE
#define MIXER int m = h >= 1 && h <= 2 && opened[h - 1] ? h - 1 : -1; if (m < 0) return 5;

int mixerOpen(intptr_t *h, unsigned id, intptr_t window, intptr_t instance, unsigned flags) { return id > 1 ? 2 : (opened[id] = 1, *h = id + 1, 0); }
int mixerClose(intptr_t h) { MIXER return opened[m] = 0; }
int mixerGetLineInfo(intptr_t h, MIXERLINE *l, unsigned flags) { MIXER return l->dwComponentType != 4 ? 1024 : (l->dwLineID = 0); }
int mixerGetLineControls(intptr_t h, MIXERLINECONTROLS *c, unsigned flags) { MIXER return c->dwLineID ? 1024 : c->dwControlType != 0x20010002 ? 1025 : (c->pamxctrl[1] = 16 + m, 0); }
int mixerGetControlDetails(intptr_t h, MIXERCONTROLDETAILS *d, unsigned flags) { MIXER return d->dwControlID != 16 + m ? 1025 : (*d->paDetails = muted[m], 0); }
int mixerSetControlDetails(intptr_t h, MIXERCONTROLDETAILS *d, unsigned flags) { MIXER return d->dwControlID != 16 + m ? 1025 : (muted[m] = *d->paDetails, 0); }
