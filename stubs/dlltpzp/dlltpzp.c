/* Stands in for dlltpzp.dll, the driver of the LED light panel on a serial port (a device):
   the four entry points tpzpControl calls. Each answers 0 (success) and appends what it was sent
   to the log named by DLLTPZP_LOG (default dlltpzp.log in the working folder). */
#include <stdio.h>
#include <stdlib.h>

static FILE *open_log(void)
{
    const char *path = getenv("DLLTPZP_LOG");
    return fopen(path && *path ? path : "dlltpzp.log", "a");
}

int ComCheckScr(int comport, int bps, int address)
{
    FILE *f = open_log();
    if (!f) return 1;
    fprintf(f, "ComCheckScr com=%d bps=%d addr=%d\n", comport, bps, address);
    fclose(f);
    return 0;
}

int ComShut(int comport, int bps, int address, int index)
{
    FILE *f = open_log();
    if (!f) return 1;
    fprintf(f, "ComShut com=%d bps=%d addr=%d %s\n", comport, bps, address, index ? "on" : "off");
    fclose(f);
    return 0;
}

int SendDataOnly(int comport, int bps, int address, int commandbyte, const char *sendData, int color)
{
    FILE *f = open_log();
    if (!f) return 1;
    fprintf(f, "SendDataOnly com=%d bps=%d addr=%d cmd=%d color=%d text=%s\n", comport, bps, address, commandbyte, color, sendData ? sendData : "");
    fclose(f);
    return 0;
}

int ComSendList(int comport, int bps, int address, int plainnum, const unsigned char *plainData, int size)
{
    FILE *f = open_log();
    if (!f) return 1;
    fprintf(f, "ComSendList com=%d bps=%d addr=%d plain=%d data=", comport, bps, address, plainnum);
    for (int i = 0; i < size; i++) fprintf(f, "%02X", plainData[i]);
    fprintf(f, "\n");
    fclose(f);
    return 0;
}
