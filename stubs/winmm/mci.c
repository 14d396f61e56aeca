/*
 * Stand-in for the MCI string interface of Windows' winmm.dll (mciSendString), which Linux does
 * not have. Mono finds it through the dllmap in XAMLView.dll.config. It plays no sound and draws
 * no video: it keeps, for each alias, the state that the commands of Multimedia.MediaFile set
 * (open, playing or paused, position, speed, volume, owner window and its place) and answers
 * STATUS (length, position, mode) from that state. The length of a file is taken as one millisecond per byte, and the
 * position runs on the clock while the file plays.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <sys/stat.h>

#define MCIERR_UNRECOGNIZED_COMMAND 261
#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_FILE_NOT_FOUND 275
#define MCIERR_MISSING_PARAMETER 273
#define MAX_DEVICES 32
#define MAX_WORDS 32

struct device {
	int open, playing, paused, repeat;
	char alias[64];
	long length, position, speed, volume, window;
	long left, top, width, height;
	long long started;
};

static struct device devices[MAX_DEVICES];

static long long now_ms(void)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC, &t);
	return (long long)t.tv_sec * 1000 + t.tv_nsec / 1000000;
}

static struct device *find(const char *alias)
{
	int i;
	for (i = 0; i < MAX_DEVICES; i++)
		if (devices[i].open && strcasecmp(devices[i].alias, alias) == 0)
			return &devices[i];
	return NULL;
}

/* The position now: while playing it moves on by the elapsed time at the device's speed. */
static long position(struct device *d)
{
	long p = d->position;
	if (d->playing && !d->paused) {
		p += (long)((now_ms() - d->started) * d->speed / 1000);
		if (d->length > 0 && p >= d->length)
			p = d->repeat ? p % d->length : d->length;
	}
	return p;
}

/* Keeps the position reached and restarts the clock, before a command changes the state. */
static void settle(struct device *d)
{
	d->position = position(d);
	d->started = now_ms();
	if (!d->repeat && d->length > 0 && d->position >= d->length)
		d->playing = 0;
}

static int answer(char *ret, int len, const char *text)
{
	if (ret != NULL && len > 0)
		snprintf(ret, len, "%s", text);
	return 0;
}

static int answer_number(char *ret, int len, long n)
{
	char text[32];
	snprintf(text, sizeof text, "%ld", n);
	return answer(ret, len, text);
}

/* Whether the command holds the word key. */
static int has(char **w, int n, const char *key)
{
	int i;
	for (i = 0; i < n; i++)
		if (strcasecmp(w[i], key) == 0)
			return 1;
	return 0;
}

/* The value that follows the word key in the command, or NULL. */
static const char *after(char **w, int n, const char *key)
{
	int i;
	for (i = 0; i < n - 1; i++)
		if (strcasecmp(w[i], key) == 0)
			return w[i + 1];
	return NULL;
}

static int open_device(char **w, int n)
{
	struct stat st;
	const char *alias = after(w, n, "alias");
	const char *parent = after(w, n, "parent");
	int i;

	if (n < 2 || alias == NULL)
		return MCIERR_MISSING_PARAMETER;
	if (stat(w[1], &st) != 0)
		return MCIERR_FILE_NOT_FOUND;
	for (i = 0; i < MAX_DEVICES && devices[i].open; i++)
		;
	if (i == MAX_DEVICES || find(alias) != NULL)
		return MCIERR_INVALID_DEVICE_NAME;

	memset(&devices[i], 0, sizeof devices[i]);
	devices[i].open = 1;
	snprintf(devices[i].alias, sizeof devices[i].alias, "%s", alias);
	devices[i].length = (long)st.st_size;
	devices[i].speed = 1000;
	devices[i].volume = 1000;
	devices[i].window = parent ? atol(parent) : 0;
	return 0;
}

int mciSendString(const char *command, char *ret, int len, void *callback)
{
	char text[2048];
	char *w[MAX_WORDS];
	int n = 0;
	char *word;
	struct device *d;
	const char *value;

	answer(ret, len, "");
	snprintf(text, sizeof text, "%s", command);
	/* Words are split at blanks; a word in double quotes, such as a file name, may hold blanks. */
	for (word = text; n < MAX_WORDS; ) {
		word += strspn(word, " \t");
		if (*word == '\0')
			break;
		if (*word == '"') {
			w[n++] = ++word;
			word += strcspn(word, "\"");
		} else {
			w[n++] = word;
			word += strcspn(word, " \t");
		}
		if (*word != '\0')
			*word++ = '\0';
	}
	if (n == 0)
		return MCIERR_UNRECOGNIZED_COMMAND;
	if (strcasecmp(w[0], "open") == 0)
		return open_device(w, n);
	if (n < 2 || (d = find(w[1])) == NULL)
		return MCIERR_INVALID_DEVICE_NAME;

	if (strcasecmp(w[0], "close") == 0) {
		d->open = 0;
	} else if (strcasecmp(w[0], "play") == 0) {
		settle(d);
		d->playing = 1;
		d->paused = 0;
		d->repeat = has(w, n, "repeat");
	} else if (strcasecmp(w[0], "pause") == 0) {
		settle(d);
		d->paused = d->playing;
	} else if (strcasecmp(w[0], "resume") == 0) {
		settle(d);
		d->paused = 0;
	} else if (strcasecmp(w[0], "stop") == 0) {
		settle(d);
		d->playing = 0;
		d->paused = 0;
	} else if (strcasecmp(w[0], "seek") == 0) {
		if ((value = after(w, n, "to")) == NULL)
			return MCIERR_MISSING_PARAMETER;
		settle(d);
		d->position = strcasecmp(value, "start") == 0 ? 0 : atol(value);
	} else if (strcasecmp(w[0], "set") == 0) {
		if ((value = after(w, n, "speed")) != NULL) {
			settle(d);
			d->speed = atol(value);
		} else if (after(w, n, "format") == NULL) {
			return MCIERR_UNRECOGNIZED_COMMAND;
		}
	} else if (strcasecmp(w[0], "setaudio") == 0) {
		if ((value = after(w, n, "to")) == NULL)
			return MCIERR_MISSING_PARAMETER;
		d->volume = atol(value);
	} else if (strcasecmp(w[0], "window") == 0) {
		if ((value = after(w, n, "handle")) == NULL)
			return MCIERR_MISSING_PARAMETER;
		d->window = atol(value);
	} else if (strcasecmp(w[0], "put") == 0) {
		if (n < 8)
			return MCIERR_MISSING_PARAMETER;
		d->left = atol(w[4]);
		d->top = atol(w[5]);
		d->width = atol(w[6]);
		d->height = atol(w[7]);
	} else if (strcasecmp(w[0], "status") == 0 && n > 2) {
		settle(d);
		if (strcasecmp(w[2], "length") == 0)
			return answer_number(ret, len, d->length);
		if (strcasecmp(w[2], "position") == 0)
			return answer_number(ret, len, d->position);
		if (strcasecmp(w[2], "mode") == 0)
			return answer(ret, len, !d->playing ? "stopped" : d->paused ? "paused" : "playing");
		return MCIERR_UNRECOGNIZED_COMMAND;
	} else {
		return MCIERR_UNRECOGNIZED_COMMAND;
	}
	return 0;
}
