/*
 * Stand-in for the recorder's native core (recording engine, encoder probes, webcams, monitors):
 * only the functions that GarnoRa's managed code calls, under the names Module1 imports them by. It
 * has no devices of its own: it answers from a small text file that its caller names in the
 * environment variable GARNORA_ENGINE_INPUT, read again on each query, and keeps what it is told.
 *
 * The input file, one entry per line (UTF-8; blank lines and lines starting with '#' are skipped):
 *   encoder <name>                 an encoder that is present: IntelH264HWEnc, LibAvEnc, x264vfwEnc
 *                                  or AMDVCEEnc; the others are absent
 *   camera-system <0|1>            whether the camera system can be used (absent: it cannot)
 *   camera <friendly name>|<link>  a webcam; its symbolic link is the source name
 *   format <int> [<int> ...]       a format of the camera above: up to seven ints, written from
 *                                  byte 0 of the 1668-byte native format (the rest is zero)
 *   display <x> <y> <width> <height> <primary 0|1> <name>
 *                                  a monitor
 *
 * Webcam parameters set on a source are kept in memory and read back (zero until set); capture is
 * never active, since nothing starts it. The recording engine keeps the callbacks and user data it
 * is given; the Engine* functions at the end make every live engine report through them what
 * their caller passes, as the real engine does while a game runs.
 */
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))
#define FORMAT_SIZE 1668
#define DESCR_SIZE 2048
#define DISPLAY_SIZE 88
#define PARAM_COUNT 17
#define PARAM_SIZE 28
#define MAX_SOURCES 16

typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } guid_t;
typedef struct { uint8_t bytes[PARAM_COUNT * PARAM_SIZE]; } camera_parameters;

typedef void (*state_cb)(int state, int error, void *details, void *user);
typedef void (*file_cb)(const uint16_t *path, const uint16_t *game, const uint16_t *source, int duration,
                        guid_t stat_id, const uint32_t *markers, uint32_t count, bool limit, void *user);
typedef void (*progress_cb)(uint64_t current, uint64_t total, void *user);
typedef void (*stat_cb)(const uint16_t *stat, void *user);
typedef char *(*json_cb)(const char *json, void *user);

/* Kept at the start of the engine's 5264 bytes. */
typedef struct recorder {
    state_cb on_state;
    file_cb on_file;
    progress_cb on_progress;
    stat_cb on_stat;
    json_cb on_json;
    void *user;
    struct recorder *next;
} recorder;

static recorder *recorders;

static struct { uint16_t link[512]; int32_t values[PARAM_COUNT]; } sources[MAX_SOURCES];
static int source_count;

/* Reads the next entry of the input into line; false at its end. */
static bool next_entry(FILE *input, char *line, size_t size)
{
    while (input && fgets(line, (int)size, input)) {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] && line[0] != '#')
            return true;
    }
    return false;
}

static FILE *open_input(void)
{
    const char *path = getenv("GARNORA_ENGINE_INPUT");
    return path ? fopen(path, "r") : NULL;
}

static bool has_key(const char *line, const char *key, const char **rest)
{
    size_t n = strlen(key);
    if (strncmp(line, key, n) != 0 || line[n] != ' ')
        return false;
    *rest = line + n + 1;
    return true;
}

/* UTF-8 to null-terminated UTF-16, at most max units with the terminator; stops at stop. */
static void to_utf16(const char *text, char stop, uint16_t *out, size_t max)
{
    const unsigned char *s = (const unsigned char *)text;
    size_t n = 0;
    while (*s && *s != (unsigned char)stop && n + 1 < max) {
        uint32_t c = *s++;
        if (c >= 0xE0 && s[0] && s[1]) { c = ((c & 0x0F) << 12) | ((s[0] & 0x3F) << 6) | (s[1] & 0x3F); s += 2; }
        else if (c >= 0xC0 && s[0]) { c = ((c & 0x1F) << 6) | (s[0] & 0x3F); s += 1; }
        out[n++] = (uint16_t)c;
    }
    out[n] = 0;
}

static bool same_utf16(const uint16_t *a, const uint16_t *b)
{
    if (!a || !b)
        return false;
    while (*a && *a == *b) { a++; b++; }
    return *a == *b;
}

static size_t utf16_length(const uint16_t *s)
{
    size_t n = 0;
    while (s && s[n]) n++;
    return n;
}

static bool encoder_present(const char *name)
{
    FILE *input = open_input();
    char line[1024];
    const char *rest;
    bool present = false;
    while (next_entry(input, line, sizeof line))
        if (has_key(line, "encoder", &rest) && strcmp(rest, name) == 0)
            present = true;
    if (input) fclose(input);
    return present;
}

EXPORT bool CanUseIntelH264HWEnc(int adapter, bool check) { (void)adapter; (void)check; return encoder_present("IntelH264HWEnc"); }
EXPORT bool CanUseLibAvEnc(void) { return encoder_present("LibAvEnc"); }
EXPORT bool CanUsex264vfwEnc(void) { return encoder_present("x264vfwEnc"); }
EXPORT bool CanUseAMDVCEEnc(void) { return encoder_present("AMDVCEEnc"); }

EXPORT bool CameraSystemUsable(void)
{
    FILE *input = open_input();
    char line[1024];
    const char *rest;
    bool usable = false;
    while (next_entry(input, line, sizeof line))
        if (has_key(line, "camera-system", &rest))
            usable = atoi(rest) != 0;
    if (input) fclose(input);
    return usable;
}

/* The webcam object (60 bytes): byte 0 tells whether capture runs. */
EXPORT void *CameraCreate(void *camera) { memset(camera, 0, 60); return camera; }
EXPORT void CameraDestroy(void *camera) { (void)camera; }
EXPORT bool CameraIsCaptureActive(void *camera) { return ((uint8_t *)camera)[0] != 0; }

EXPORT void *FpsCalculatorCreate(void *calculator) { memset(calculator, 0, 440); return calculator; }
EXPORT void FpsCalculatorDestroy(void *calculator) { (void)calculator; }

EXPORT int CameraGetCount(void *camera)
{
    FILE *input = open_input();
    char line[1024];
    const char *rest;
    int count = 0;
    (void)camera;
    while (next_entry(input, line, sizeof line))
        if (has_key(line, "camera", &rest))
            count++;
    if (input) fclose(input);
    return count;
}

/* Writes up to max descriptions: the friendly name at byte 0, the symbolic link at 1024. */
EXPORT int CameraGetDescriptions(void *camera, uint8_t *descriptions, int max)
{
    FILE *input = open_input();
    char line[1024];
    const char *rest;
    int count = 0;
    (void)camera;
    while (count < max && next_entry(input, line, sizeof line)) {
        if (!has_key(line, "camera", &rest))
            continue;
        uint8_t *description = descriptions + (size_t)count++ * DESCR_SIZE;
        const char *link = strchr(rest, '|');
        to_utf16(rest, '|', (uint16_t *)description, 512);
        to_utf16(link ? link + 1 : "", 0, (uint16_t *)(description + 1024), 512);
    }
    if (input) fclose(input);
    return count;
}

/* Returns how many formats the source has and writes up to max of them. */
EXPORT int CameraGetFormats(void *camera, const uint16_t *source, uint8_t *formats, int max)
{
    FILE *input = open_input();
    char line[1024];
    const char *rest;
    uint16_t link[512];
    bool selected = false;
    int count = 0;
    (void)camera;
    while (next_entry(input, line, sizeof line)) {
        if (has_key(line, "camera", &rest)) {
            const char *bar = strchr(rest, '|');
            to_utf16(bar ? bar + 1 : "", 0, link, 512);
            selected = same_utf16(link, source);
        } else if (selected && has_key(line, "format", &rest)) {
            if (formats && count < max) {
                int32_t *format = (int32_t *)(formats + (size_t)count * FORMAT_SIZE);
                char *end;
                memset(format, 0, FORMAT_SIZE);
                for (int i = 0; i < 7; i++, rest = end) {
                    long value = strtol(rest, &end, 10);
                    if (end == rest) break;
                    format[i] = (int32_t)value;
                }
            }
            count++;
        }
    }
    if (input) fclose(input);
    return count;
}

static int source_index(const uint16_t *source, bool add)
{
    for (int i = 0; i < source_count; i++)
        if (same_utf16(sources[i].link, source))
            return i;
    if (!add || source_count == MAX_SOURCES || utf16_length(source) >= 512)
        return -1;
    memcpy(sources[source_count].link, source, (utf16_length(source) + 1) * 2);
    return source_count++;
}

/* Each parameter: the int value at 0, a "changed" byte at 24. */
EXPORT camera_parameters *CameraGetParameters(void *camera, camera_parameters *parameters, const uint16_t *source)
{
    int index = source_index(source, false);
    (void)camera;
    memset(parameters, 0, sizeof *parameters);
    for (int i = 0; index >= 0 && i < PARAM_COUNT; i++)
        memcpy(parameters->bytes + i * PARAM_SIZE, &sources[index].values[i], 4);
    return parameters;
}

/* Keeps only the parameters marked changed. */
EXPORT void CameraSetParameters(void *camera, const uint16_t *source, camera_parameters parameters)
{
    int index = source_index(source, true);
    (void)camera;
    for (int i = 0; index >= 0 && i < PARAM_COUNT; i++)
        if (parameters.bytes[i * PARAM_SIZE + 24])
            memcpy(&sources[index].values[i], parameters.bytes + i * PARAM_SIZE, 4);
}

/* With too small a buffer (or none) it only sets *count to the number of monitors. */
EXPORT bool GetDisplays(uint8_t *displays, uint32_t *count)
{
    FILE *input = open_input();
    char line[1024];
    const char *rest;
    uint32_t n = 0;
    while (next_entry(input, line, sizeof line)) {
        int32_t x, y, width, height, primary, name = 0;
        if (!has_key(line, "display", &rest) ||
            sscanf(rest, "%d %d %d %d %d %n", &x, &y, &width, &height, &primary, &name) < 5 || !name)
            continue;
        if (displays && n < *count) {
            uint8_t *display = displays + (size_t)n * DISPLAY_SIZE;
            int32_t place[4] = { x, y, width, height };
            memset(display, 0, DISPLAY_SIZE);
            to_utf16(rest + name, 0, (uint16_t *)(display + 4), 32);
            memcpy(display + 68, place, sizeof place);
            display[84] = primary != 0;
        }
        n++;
    }
    if (input) fclose(input);
    bool written = displays && n <= *count;
    *count = n;
    return written;
}

EXPORT void *RecorderCreate(recorder *engine)
{
    memset(engine, 0, 5264);
    engine->next = recorders;
    recorders = engine;
    return engine;
}

EXPORT void RecorderDestroy(recorder *engine)
{
    for (recorder **link = &recorders; *link; link = &(*link)->next)
        if (*link == engine) {
            *link = engine->next;
            break;
        }
}

EXPORT void RecorderSetCallbacks(recorder *engine, state_cb on_state, file_cb on_file, progress_cb on_progress,
                                 stat_cb on_stat, json_cb on_json, void *user)
{
    engine->on_state = on_state;
    engine->on_file = on_file;
    engine->on_progress = on_progress;
    engine->on_stat = on_stat;
    engine->on_json = on_json;
    engine->user = user;
}

/* The state details (8204 bytes): PID at 0, strings at 4, 2052, 4100, 6148, size at 8196/8200. */
EXPORT void EngineReportState(int state, int error, uint32_t pid, const uint16_t *game, const uint16_t *exe,
                              const uint16_t *engine, const uint16_t *encoder, int32_t width, int32_t height)
{
    static uint8_t details[8204];
    const uint16_t *texts[4] = { game, exe, engine, encoder };
    memset(details, 0, sizeof details);
    memcpy(details, &pid, 4);
    for (int i = 0; i < 4; i++)
        memcpy(details + 4 + i * 2048, texts[i], (utf16_length(texts[i]) < 1023 ? utf16_length(texts[i]) : 1023) * 2);
    memcpy(details + 8196, &width, 4);
    memcpy(details + 8200, &height, 4);
    for (recorder *r = recorders; r; r = r->next)
        if (r->on_state) r->on_state(state, error, details, r->user);
}

EXPORT void EngineReportStat(const uint16_t *stat)
{
    for (recorder *r = recorders; r; r = r->next)
        if (r->on_stat) r->on_stat(stat, r->user);
}

EXPORT void EngineReportFile(const uint16_t *path, const uint16_t *game, const uint16_t *source, int duration,
                             const uint8_t *stat_id, const uint32_t *markers, uint32_t count, bool limit)
{
    guid_t id;
    memcpy(&id, stat_id, sizeof id);
    for (recorder *r = recorders; r; r = r->next)
        if (r->on_file) r->on_file(path, game, source, duration, id, markers, count, limit, r->user);
}

EXPORT void EngineReportClipsProgress(uint64_t current, uint64_t total)
{
    for (recorder *r = recorders; r; r = r->next)
        if (r->on_progress) r->on_progress(current, total, r->user);
}

/* Copies the reply of the last engine that gave one into reply and returns its length; -1 for none.
 * The engine frees each reply with free(). */
EXPORT int EngineRequestCaptureParameters(const char *json, char *reply, int size)
{
    int length = -1;
    for (recorder *r = recorders; r; r = r->next) {
        char *answer = r->on_json ? r->on_json(json, r->user) : NULL;
        if (!answer)
            continue;
        length = (int)strlen(answer);
        snprintf(reply, (size_t)size, "%s", answer);
        free(answer);
    }
    return length;
}
