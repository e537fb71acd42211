/* Stand-in for the terminal's hardware library spHardWareInterface.dll (a device that cannot be had
 * here). It has only the five functions the client calls. The barcodes put in front of the scanner
 * are the lines of the text file named by the environment variable SCANNER_INPUT. */
#include <arpa/inet.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

int SpHardWareInit(void)
{
    fputs("spHardWareInterface: hardware initialised\n", stderr);
    return 0;
}

int SpScanPwrOn(void)
{
    fputs("spHardWareInterface: scanner on\n", stderr);
    return 0;
}

/* Reads the next barcode: takes the first line of SCANNER_INPUT out of the file. */
int SpStartScan(unsigned char *barCode, unsigned int barLen)
{
    const char *path = getenv("SCANNER_INPUT");
    FILE *file = path ? fopen(path, "rb") : NULL;
    if (file == NULL)
        return -1;
    fseek(file, 0, SEEK_END);
    long size = ftell(file);
    rewind(file);
    char *text = malloc(size + 1);
    size_t got = fread(text, 1, size, file);
    fclose(file);
    if (got == 0) {
        free(text);
        return -1;
    }
    char *end = memchr(text, '\n', got);
    size_t line = end ? (size_t)(end - text) : got;
    size_t rest = end ? line + 1 : got;
    if (line > 0 && text[line - 1] == '\r')
        line--;
    memcpy(barCode, text, line < barLen ? line : barLen);
    file = fopen(path, "wb");
    if (file != NULL) {
        fwrite(text + rest, 1, got - rest, file);
        fclose(file);
    }
    free(text);
    return 0;
}

/* 0: vibrate and beep, 1: vibrate, 2: beep (PosModule.Mode). */
void SpScanReminder(int mode)
{
    static const char *what[] = { "vibrates and beeps", "vibrates", "beeps" };
    if (mode >= 0 && mode <= 2)
        fprintf(stderr, "spHardWareInterface: the terminal %s\n", what[mode]);
}

/* -1 when ip is not an IPv4 address or has no route; connect() on UDP sends nothing. */
int SpIsOnConnect(unsigned char *ip)
{
    struct sockaddr_in to = { .sin_family = AF_INET, .sin_port = htons(9) };
    if (inet_pton(AF_INET, (const char *)ip, &to.sin_addr) != 1)
        return -1;
    int sock = socket(AF_INET, SOCK_DGRAM, 0);
    if (sock < 0)
        return -1;
    int result = connect(sock, (struct sockaddr *)&to, sizeof to);
    close(sock);
    return result == 0 ? 0 : -1;
}
