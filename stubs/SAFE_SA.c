/* Stand-in for the secure SD card's native library, ./library/SAFE_SA.dll: the card is a device that
 * can't be had here. It exports only the functions that SA calls, with SA's signatures.
 *
 * A card is a folder holding card.txt, the card's state, one "key=value" a line, written back on
 * each change:
 *     id=CARD0001
 *     pin=1234
 *     used=0
 *     ok=0
 *     fail=0
 * An encrypted file is a header ("SAFE_SA", the card's ID and the input's file name, a line each)
 * and then the content XORed with the card's ID: a reversible stand-in, not cryptography.
 * Paths arrive as BSTRs: UTF-16 code units ending in 0. A bool is a 4-byte int. */
#include <stdio.h>
#include <stdint.h>
#include <string.h>

#define MAGIC "SAFE_SA"
#define HEADER MAGIC "\n%s\n%s\n"
enum { ERR_NO_CARD = 1, ERR_PIN = 2, ERR_NOT_VERIFIED = 3, ERR_READ = 4, ERR_WRITE = 5,
       ERR_NOT_ENCRYPTED = 6, ERR_OTHER_CARD = 7, ERR_CANCELLED = -2 };

static char card_file[4096], id[256], pin[256];
static int card_open, verified, used, ok_count, fail_count;
static volatile int stop_requested;
static void *ui_handle;
static char original_name[4096];

/* Converts a BSTR to a UTF-8 path. */
static void utf8(const uint16_t *s, char *out, size_t size) {
    size_t n = 0;
    for (; *s; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        if (n + 5 > size) break;
        if (c < 0x80) out[n++] = c;
        else if (c < 0x800) { out[n++] = 0xC0 | c >> 6; out[n++] = 0x80 | (c & 63); }
        else if (c < 0x10000) { out[n++] = 0xE0 | c >> 12; out[n++] = 0x80 | (c >> 6 & 63); out[n++] = 0x80 | (c & 63); }
        else { out[n++] = 0xF0 | c >> 18; out[n++] = 0x80 | (c >> 12 & 63); out[n++] = 0x80 | (c >> 6 & 63); out[n++] = 0x80 | (c & 63); }
    }
    out[n] = 0;
}

static int save(void) {
    FILE *f = fopen(card_file, "w");
    if (!f) return 0;
    fprintf(f, "id=%s\npin=%s\nused=%d\nok=%d\nfail=%d\n", id, pin, used, ok_count, fail_count);
    return fclose(f) == 0;
}

static int need_card(int *errCode) {
    if (!card_open) *errCode = ERR_NO_CARD;
    return card_open;
}

int setSDCardPath(const uint16_t *path) {
    char dir[4096], line[600];
    FILE *f;
    card_open = verified = 0;
    utf8(path, dir, sizeof dir);
    snprintf(card_file, sizeof card_file, "%s/card.txt", dir);
    if (!(f = fopen(card_file, "r"))) return 0;
    id[0] = pin[0] = 0;
    used = ok_count = fail_count = 0;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (!strncmp(line, "id=", 3)) snprintf(id, sizeof id, "%s", line + 3);
        else if (!strncmp(line, "pin=", 4)) snprintf(pin, sizeof pin, "%s", line + 4);
        else if (!sscanf(line, "used=%d", &used) && !sscanf(line, "ok=%d", &ok_count))
            sscanf(line, "fail=%d", &fail_count);
    }
    fclose(f);
    card_open = id[0] != 0;
    return card_open;
}

void SAClose(void) { card_open = verified = 0; }

static int pin_matches(const char *number, int length) {
    return (size_t)length == strlen(pin) && !memcmp(number, pin, length);
}

int verifyPin(const char *number, int length, int *errCode) {
    if (!need_card(errCode)) return 0;
    verified = pin_matches(number, length);
    if (verified) ok_count++; else fail_count++;
    *errCode = verified ? 0 : ERR_PIN;
    save();
    return verified;
}

int changePin(const char *oldNumber, int oldLength, const char *newNumber, int newLength, int *errCode) {
    if (!need_card(errCode)) return 0;
    if (!pin_matches(oldNumber, oldLength) || newLength >= (int)sizeof pin) {
        *errCode = ERR_PIN;
        return 0;
    }
    memcpy(pin, newNumber, newLength);
    pin[newLength] = 0;
    *errCode = save() ? 0 : ERR_WRITE;
    return *errCode == 0;
}

int getVerifyPinFailedCount(int *count, int *errCode) {
    if (!need_card(errCode)) return 0;
    *count = fail_count;
    return !(*errCode = 0);
}

int getVerifyPinOKCount(int *count, int *errCode) {
    if (!need_card(errCode)) return 0;
    *count = ok_count;
    return !(*errCode = 0);
}

int setUsedCount(int count, int *errCode) {
    if (!need_card(errCode)) return 0;
    used = count;
    *errCode = save() ? 0 : ERR_WRITE;
    return *errCode == 0;
}

int getUsedCount(int *count, int *errCode) {
    if (!need_card(errCode)) return 0;
    *count = used;
    return !(*errCode = 0);
}

int getUniqueID(const char **uniqueID, int *errCode) {
    if (!need_card(errCode)) return -1;
    *uniqueID = id;
    *errCode = 0;
    return (int)strlen(id);
}

void stopProcess(void) { stop_requested = 1; }

void setUIHandle(void *hwnd) { ui_handle = hwnd; }

static const char *base_name(const char *path) {
    const char *p = path + strlen(path);
    while (p > path && p[-1] != '/' && p[-1] != '\\') p--;
    return p;
}

/* Reads an encrypted file's header into cardID and name; returns the header's length, or -1. */
static long read_header(FILE *f, char *cardID, size_t idSize, char *name, size_t nameSize) {
    char magic[16];
    if (!fgets(magic, sizeof magic, f) || strcmp(magic, MAGIC "\n") || !fgets(cardID, idSize, f)
        || !fgets(name, nameSize, f))
        return -1;
    cardID[strcspn(cardID, "\n")] = 0;
    name[strcspn(name, "\n")] = 0;
    return ftell(f);
}

static long file_size(FILE *f) {
    fseek(f, 0, SEEK_END);
    return ftell(f);
}

/* Copies in to out XORed with the card's ID; a stop request removes the output. */
static int transform(FILE *in, FILE *out, const char *outPath, int *errCode) {
    unsigned char buffer[65536];
    size_t n, i, length = strlen(id), position = 0;
    int written = 1;
    while (!stop_requested && (n = fread(buffer, 1, sizeof buffer, in)) > 0) {
        for (i = 0; i < n; i++, position++) buffer[i] ^= id[position % length];
        written = written && fwrite(buffer, 1, n, out) == n;
    }
    fclose(in);
    written = fclose(out) == 0 && written;
    if (stop_requested) {
        stop_requested = 0;
        remove(outPath);
        *errCode = ERR_CANCELLED;
        return 1;
    }
    if (!written) remove(outPath);
    *errCode = written ? 0 : ERR_WRITE;
    return written;
}

/* Checks the card and the PIN, converts both paths and opens the input; NULL with errCode set. */
static FILE *open_input(const uint16_t *input, const uint16_t *output, char *inPath, char *outPath, int *errCode) {
    FILE *in;
    if (!need_card(errCode)) return NULL;
    if (!verified) { *errCode = ERR_NOT_VERIFIED; return NULL; }
    utf8(input, inPath, 4096);
    utf8(output, outPath, 4096);
    if (!(in = fopen(inPath, "rb"))) *errCode = ERR_READ;
    return in;
}

int encryptData(const uint16_t *input, const uint16_t *output, int *errCode) {
    char inPath[4096], outPath[4096];
    FILE *in = open_input(input, output, inPath, outPath, errCode), *out;
    if (!in) return 0;
    if (!(out = fopen(outPath, "wb"))) { fclose(in); *errCode = ERR_WRITE; return 0; }
    fprintf(out, HEADER, id, base_name(inPath));
    return transform(in, out, outPath, errCode);
}

int decryptData(const uint16_t *input, const uint16_t *output, int *errCode) {
    char inPath[4096], outPath[4096], cardID[256], name[4096];
    FILE *in = open_input(input, output, inPath, outPath, errCode), *out = NULL;
    if (!in) return 0;
    if (read_header(in, cardID, sizeof cardID, name, sizeof name) < 0) *errCode = ERR_NOT_ENCRYPTED;
    else if (strcmp(cardID, id)) *errCode = ERR_OTHER_CARD;
    else if (!(out = fopen(outPath, "wb"))) *errCode = ERR_WRITE;
    if (!out) { fclose(in); return 0; }
    return transform(in, out, outPath, errCode);
}

/* Opens an encrypted file and reads its header; returns it open, or NULL with errCode set. */
static FILE *open_encrypted(const uint16_t *path, char *cardID, char *name, long *headerLength, int *errCode) {
    char file[4096];
    FILE *f;
    utf8(path, file, sizeof file);
    if (!(f = fopen(file, "rb"))) { *errCode = ERR_READ; return NULL; }
    if ((*headerLength = read_header(f, cardID, 256, name, 4096)) < 0) {
        fclose(f);
        *errCode = ERR_NOT_ENCRYPTED;
        return NULL;
    }
    *errCode = 0;
    return f;
}

const char *getOriginalFilename(const uint16_t *encryptedPath, int *length, int *errCode) {
    char cardID[256];
    long headerLength;
    FILE *f = open_encrypted(encryptedPath, cardID, original_name, &headerLength, errCode);
    if (!f) original_name[0] = 0;
    else fclose(f);
    *length = (int)strlen(original_name);
    return original_name;
}

int getEncryptedFileSize(const uint16_t *plainPath, int *size, int *errCode) {
    char file[4096];
    FILE *f;
    if (!need_card(errCode)) return 0;
    utf8(plainPath, file, sizeof file);
    if (!(f = fopen(file, "rb"))) { *errCode = ERR_READ; return 0; }
    *size = (int)(snprintf(NULL, 0, HEADER, id, base_name(file)) + file_size(f));
    fclose(f);
    return !(*errCode = 0);
}

int getDecryptedFileSize(const uint16_t *encryptedPath, int *size, int *errCode) {
    char cardID[256], name[4096];
    long headerLength;
    FILE *f = open_encrypted(encryptedPath, cardID, name, &headerLength, errCode);
    if (!f) return 0;
    *size = (int)(file_size(f) - headerLength);
    fclose(f);
    return 1;
}

int isEncryptedbySameCard(const uint16_t *path, int *errCode) {
    char cardID[256], name[4096];
    long headerLength;
    FILE *f;
    if (!need_card(errCode)) return 0;
    if (!(f = open_encrypted(path, cardID, name, &headerLength, errCode))) return 0;
    fclose(f);
    if (strcmp(cardID, id)) { *errCode = ERR_OTHER_CARD; return 0; }
    return 1;
}
