/*
 * Stand-in for the module's native side (the library that Module1.NativeMethods.cs imports as
 * "ImporterNative"): the C++ runtime's operator new and delete and the native audio-control
 * object of the preview window. Only what a job calls is here. An audio-control object is the
 * 4 bytes that Module1.@new(4u) allocates; it keeps its volume, its mute setting and whether a
 * window is attached in itself. It stands in for the device: no sound is played or changed.
 * Built by .ci/run: gcc -shared -fPIC -o libImporterNative.so ImporterNative.c
 */
#include <stdbool.h>
#include <stdlib.h>

typedef struct
{
    unsigned char volume;
    bool muted;
    bool attached;
    unsigned char reserved;
} SonyVzAudioControl;

void *new(unsigned int size)
{
    return malloc(size);
}

void delete(void *memory)
{
    free(memory);
}

SonyVzAudioControl *ConstructAudioControl(SonyVzAudioControl *self)
{
    self->volume = 0;
    self->muted = false;
    self->attached = false;
    self->reserved = 0;
    return self;
}

void ReleaseAudioControl(SonyVzAudioControl *self)
{
    self->attached = false;
}

bool AttachAudioControlWindow(SonyVzAudioControl *self, void *window)
{
    self->attached = window != NULL;
    return self->attached;
}

bool UninitAudioControl(SonyVzAudioControl *self)
{
    bool wasAttached = self->attached;
    self->attached = false;
    return wasAttached;
}

bool SetAudioControlVolume(SonyVzAudioControl *self, int volume)
{
    self->volume = (unsigned char)volume;
    return true;
}

bool GetAudioControlVolume(SonyVzAudioControl *self, int *volume)
{
    *volume = self->volume;
    return true;
}

bool SetAudioControlMute(SonyVzAudioControl *self, bool mute)
{
    self->muted = mute;
    return true;
}

bool IsAudioControlMuted(SonyVzAudioControl *self)
{
    return self->muted;
}
