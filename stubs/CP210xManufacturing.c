/*
 * Stand-in for the CP210x USB-to-UART bridge's manufacturing library, which belongs to the
 * device and can't be had here. It simulates at most one attached bridge, described by the
 * environment variable CP210X_DEVICE as VID:PID:SERIAL with VID and PID in hex, for example
 * 10C4:EA60:0001. When it is unset there is no device. Every function returns 0 on success.
 * Build: gcc -shared -fPIC -o stubs/libCP210xManufacturing.so stubs/CP210xManufacturing.c
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define STATUS_OK 0
#define STATUS_NO_DEVICE 1
#define STATUS_INVALID_HANDLE 2

static struct
{
    unsigned int vid;
    unsigned int pid;
    char serial[64];
    int open;
} bridge;

/* Reads the simulated bridge from CP210X_DEVICE; returns 1 when one is attached. */
static int readBridge(void)
{
    const char *device = getenv("CP210X_DEVICE");
    return device != NULL
        && sscanf(device, "%x:%x:%63s", &bridge.vid, &bridge.pid, bridge.serial) == 3;
}

static int isOpen(void *handle)
{
    return handle == &bridge && bridge.open;
}

int CP210x_GetNumDevices(unsigned int *numDevices)
{
    *numDevices = readBridge() ? 1 : 0;
    return STATUS_OK;
}

int CP210x_Open(unsigned int deviceNum, void **handle)
{
    if (deviceNum != 0 || !readBridge())
    {
        return STATUS_NO_DEVICE;
    }
    bridge.open = 1;
    *handle = &bridge;
    return STATUS_OK;
}

int CP210x_GetDeviceVid(void *handle, unsigned short *vid)
{
    if (!isOpen(handle))
    {
        return STATUS_INVALID_HANDLE;
    }
    *vid = (unsigned short)bridge.vid;
    return STATUS_OK;
}

int CP210x_GetDevicePid(void *handle, unsigned short *pid)
{
    if (!isOpen(handle))
    {
        return STATUS_INVALID_HANDLE;
    }
    *pid = (unsigned short)bridge.pid;
    return STATUS_OK;
}

/* Writes the serial number as a NUL-terminated ASCII string; length gets its byte count. */
int CP210x_GetDeviceSerialNumber(void *handle, void *serialNumber, unsigned char *length, int convertToASCII)
{
    if (!isOpen(handle))
    {
        return STATUS_INVALID_HANDLE;
    }
    strcpy(serialNumber, bridge.serial);
    *length = (unsigned char)strlen(bridge.serial);
    return STATUS_OK;
}

int CP210x_Close(void *handle)
{
    if (!isOpen(handle))
    {
        return STATUS_INVALID_HANDLE;
    }
    bridge.open = 0;
    return STATUS_OK;
}
