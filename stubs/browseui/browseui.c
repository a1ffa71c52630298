/*
 * Stand-in for the COM runtime's CoCreateInstance and for the COM server whose classes src/
 * declares (MediaBehaviorClass, MediaItemClass, playlistInfoClass). Built as libole32.so, where
 * Mono looks for CoCreateInstance. It plays nothing: it keeps one playlist per process, calls
 * the sinks advised on the behavior's connection points, and describes the playlist.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint32_t ULONG;
typedef uint16_t *BSTR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef void (*Slot)(void);
typedef struct Unknown { const Slot *vtbl; } Unknown;

#define S_OK ((HRESULT)0)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define CONNECT_E_CANNOTCONNECT ((HRESULT)0x80040202)
#define UNKNOWN (Slot)query, (Slot)add_ref, (Slot)release
#define DISPATCH (Slot)not_implemented, (Slot)not_implemented, (Slot)not_implemented, (Slot)not_implemented
#define CALL(p, slot, type, ...) ((type)(p)->vtbl[slot])((p), ##__VA_ARGS__)

#define BROWSEUI(d1) { d1, 0x1EEC, 0x422B, { 0xA3, 0x97, 0xED, 0xBC, 0x31, 0xFB, 0x3A, 0x56 } }
#define HOST(d1) { d1, 0xC806, 0x4356, { 0x84, 0x92, 0xD1, 0x5E, 0x61, 0x6F, 0x6F, 0x37 } }
#define CONNECT(d1) { d1, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } }
static const GUID IID_IUnknown = { 0, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IMediaBehavior = BROWSEUI(0xBB24BBE0), IID_IMediaItem = BROWSEUI(0xBB24BBE1),
	IID_IPlaylistInfo = BROWSEUI(0xBB24BBE2), IID__mbEvents = BROWSEUI(0xBB24BBEF),
	CLSID_MediaBehavior = BROWSEUI(0xBB24BBFF), CLSID_MediaItem = BROWSEUI(0xBB24BBFE),
	CLSID_playlistInfo = BROWSEUI(0xBB24BBFD), IID_IMediaHost = HOST(0xEF508010),
	IID_IContentProxy = HOST(0xEF508011), IID_IConnectionPointContainer = CONNECT(0xB196B284),
	IID_IConnectionPoint = CONNECT(0xB196B286);

enum { BEHAVIOR, ITEM, PLAYLIST, POINT };
enum { EVENTS, HOSTS };
static const GUID *const points[] = { &IID__mbEvents, &IID_IMediaHost };
static const GUID *const answers[][3] = {
	{ &IID_IMediaBehavior, &IID_IContentProxy, &IID_IConnectionPointContainer },
	{ &IID_IMediaItem }, { &IID_IPlaylistInfo }, { &IID_IConnectionPoint },
};
static const char *const names[][2] = { { 0 }, { "URL", "MIME" }, { "count", "index" } };

typedef struct Object Object;
typedef struct Face { const Slot *vtbl; Object *obj; } Face;
typedef struct Sink { int cookie; Unknown *sink; } Sink;
struct Object {
	Face face[3];
	ULONG refs;
	int kind;
	Sink *sinks[2];
	int nsinks[2];
	Unknown *player;
	Object *owner;
	int point;
};

/* The media component: one playlist for the process, and its current entry. */
static struct { BSTR url, mime; } *entries;
static int count, current = -1, cookies;

static BSTR bstr(const uint16_t *text, uint32_t length)
{
	uint32_t *block = malloc(4 + 2 * length + 2);
	BSTR s = (BSTR)(block + 1);
	block[0] = 2 * length;
	memcpy(s, text, 2 * length);
	s[length] = 0;
	return s;
}

static uint32_t bstr_length(BSTR s) { return s ? ((uint32_t *)s)[-1] / 2 : 0; }
static BSTR bstr_copy(BSTR s) { return bstr(s, bstr_length(s)); }

static BSTR bstr_ascii(const char *text)
{
	uint16_t wide[32];
	uint32_t n = 0;
	for (; text[n] && n < 32; n++) wide[n] = (uint8_t)text[n];
	return bstr(wide, n);
}

static int bstr_is(BSTR s, const char *text)
{
	uint32_t n = bstr_length(s), i;
	for (i = 0; i < n && text[i]; i++) if (s[i] != (uint8_t)text[i]) return 0;
	return i == n && !text[i];
}

static HRESULT not_implemented(void) { return E_NOTIMPL; }

static HRESULT query(Face *f, const GUID *iid, void **out)
{
	Object *o = f->obj;
	int i;
	*out = NULL;
	if (!memcmp(iid, &IID_IUnknown, sizeof(GUID))) *out = &o->face[0];
	for (i = 0; i < 3 && !*out; i++)
		if (answers[o->kind][i] && !memcmp(iid, answers[o->kind][i], sizeof(GUID))) *out = &o->face[i];
	if (!*out) return E_NOINTERFACE;
	o->refs++;
	return S_OK;
}

static ULONG add_ref(Face *f) { return ++f->obj->refs; }

static ULONG release(Face *f)
{
	Object *o = f->obj;
	ULONG n = --o->refs;
	int p, i;
	if (n) return n;
	for (p = 0; p < 2; p++) {
		for (i = 0; i < o->nsinks[p]; i++) CALL(o->sinks[p][i].sink, 2, ULONG (*)(Unknown *));
		free(o->sinks[p]);
	}
	if (o->player) CALL(o->player, 2, ULONG (*)(Unknown *));
	if (o->owner) release(&o->owner->face[0]);
	free(o);
	return 0;
}

static Object *create(int kind, const Slot *const *vtables)
{
	Object *o = calloc(1, sizeof(Object));
	int i;
	for (i = 0; i < 3; i++) {
		o->face[i].vtbl = vtables[i];
		o->face[i].obj = o;
	}
	o->kind = kind;
	o->refs = 1;
	return o;
}

static void fire(Object *b, int event)
{
	int i;
	for (i = 0; i < b->nsinks[EVENTS]; i++) CALL(b->sinks[EVENTS][i].sink, 7 + event, void (*)(Unknown *));
}

static void play(Object *b, int entry)
{
	int i;
	current = entry;
	for (i = 0; i < b->nsinks[HOSTS]; i++)
		CALL(b->sinks[HOSTS][i].sink, 4, HRESULT (*)(Unknown *, BSTR, BSTR), entries[entry].url, entries[entry].mime);
	fire(b, 0);
	fire(b, 1);
}

static HRESULT play_url(Face *f, BSTR url, BSTR mime)
{
	entries = realloc(entries, (count + 1) * sizeof(*entries));
	entries[count].url = bstr_copy(url);
	entries[count].mime = bstr_copy(mime);
	play(f->obj, count++);
	return S_OK;
}

static HRESULT stop(Face *f)
{
	fire(f->obj, 1);
	return S_OK;
}

static HRESULT play_next(Face *f)
{
	if (current + 1 >= count) return stop(f);
	play(f->obj, current + 1);
	return S_OK;
}

static HRESULT on_created_player(Face *f)
{
	Object *b = f->obj;
	int i;
	for (i = 0; i < b->nsinks[HOSTS]; i++) {
		Unknown *host = b->sinks[HOSTS][i].sink;
		CALL(host, 3, HRESULT (*)(Unknown *, Unknown **), &b->player);
		CALL(host, 5, HRESULT (*)(Unknown *, Face *), &b->face[0]);
	}
	return S_OK;
}

static HRESULT fire_event(Face *f, int32_t event)
{
	if (event < 0 || event > 3) return E_INVALIDARG;
	fire(f->obj, event);
	return S_OK;
}

static HRESULT detach_player(Face *f)
{
	Object *b = f->obj;
	int i;
	for (i = 0; i < b->nsinks[HOSTS]; i++) CALL(b->sinks[HOSTS][i].sink, 6, HRESULT (*)(Unknown *, Face *), &b->face[0]);
	if (b->player) CALL(b->player, 2, ULONG (*)(Unknown *));
	b->player = NULL;
	return S_OK;
}

static HRESULT advise(Face *f, Unknown *sink, int32_t *cookie)
{
	Object *b = f->obj->owner;
	int p = f->obj->point;
	Unknown *s = NULL;
	*cookie = 0;
	if (!sink || CALL(sink, 0, HRESULT (*)(Unknown *, const GUID *, Unknown **), points[p], &s) < 0) return CONNECT_E_CANNOTCONNECT;
	b->sinks[p] = realloc(b->sinks[p], (b->nsinks[p] + 1) * sizeof(Sink));
	b->sinks[p][b->nsinks[p]].cookie = *cookie = ++cookies;
	b->sinks[p][b->nsinks[p]++].sink = s;
	return S_OK;
}

static HRESULT unadvise(Face *f, int32_t cookie)
{
	Object *b = f->obj->owner;
	int p = f->obj->point, i;
	for (i = 0; i < b->nsinks[p]; i++) {
		if (b->sinks[p][i].cookie != cookie) continue;
		CALL(b->sinks[p][i].sink, 2, ULONG (*)(Unknown *));
		memmove(&b->sinks[p][i], &b->sinks[p][i + 1], (--b->nsinks[p] - i) * sizeof(Sink));
		return S_OK;
	}
	return CONNECT_E_NOCONNECTION;
}

static const Slot point_vtable[] = { UNKNOWN, (Slot)not_implemented, (Slot)not_implemented, (Slot)advise, (Slot)unadvise, (Slot)not_implemented };

static HRESULT find_connection_point(Face *f, const GUID *iid, Face **out)
{
	const Slot *const vtables[] = { point_vtable, NULL, NULL };
	Object *point;
	int p;
	*out = NULL;
	for (p = 0; p < 2 && memcmp(iid, points[p], sizeof(GUID)); p++);
	if (p == 2) return CONNECT_E_NOCONNECTION;
	point = create(POINT, vtables);
	point->owner = f->obj;
	point->point = p;
	f->obj->refs++;
	*out = &point->face[0];
	return S_OK;
}

static HRESULT attribute_name(Face *f, int32_t index, BSTR *out)
{
	*out = NULL;
	if (index < 0 || index > 1) return E_INVALIDARG;
	*out = bstr_ascii(names[f->obj->kind][index]);
	return S_OK;
}

static HRESULT item_info(Face *f, BSTR name, BSTR *out)
{
	int kind = f->obj->kind;
	char number[16] = "";
	if (kind == ITEM && current >= 0 && bstr_is(name, "URL")) *out = bstr_copy(entries[current].url);
	else if (kind == ITEM && current >= 0 && bstr_is(name, "MIME")) *out = bstr_copy(entries[current].mime);
	else {
		if (kind == PLAYLIST && bstr_is(name, "count")) sprintf(number, "%d", count);
		if (kind == PLAYLIST && bstr_is(name, "index") && current >= 0) sprintf(number, "%d", current);
		*out = bstr_ascii(number);
	}
	return S_OK;
}

static const Slot behavior_vtable[] = { UNKNOWN, DISPATCH, (Slot)play_url, (Slot)stop, (Slot)play_next };
static const Slot proxy_vtable[] = { UNKNOWN, (Slot)on_created_player, (Slot)fire_event, (Slot)detach_player };
static const Slot container_vtable[] = { UNKNOWN, (Slot)not_implemented, (Slot)find_connection_point };
static const Slot info_vtable[] = { UNKNOWN, DISPATCH, (Slot)attribute_name, (Slot)item_info };

HRESULT CoCreateInstance(const GUID *clsid, Unknown *outer, uint32_t context, const GUID *iid, void **out)
{
	const Slot *const behavior[] = { behavior_vtable, proxy_vtable, container_vtable };
	const Slot *const info[] = { info_vtable, NULL, NULL };
	Object *o;
	HRESULT hr;
	*out = NULL;
	if (!memcmp(clsid, &CLSID_MediaBehavior, sizeof(GUID))) o = create(BEHAVIOR, behavior);
	else if (!memcmp(clsid, &CLSID_MediaItem, sizeof(GUID))) o = create(ITEM, info);
	else if (!memcmp(clsid, &CLSID_playlistInfo, sizeof(GUID))) o = create(PLAYLIST, info);
	else return REGDB_E_CLASSNOTREG;
	hr = query(&o->face[0], iid, out);
	release(&o->face[0]);
	return hr;
}
