/*
 * Stand-in for the native physics and destruction engine (Havok.dll). A whole engine is not
 * rebuilt here: this is a plain stand-in that lets the wrapper's code run. It keeps what it is
 * given and computes from it; it answers nothing canned.
 *
 * Object layout, for every engine object: it begins with hkObject, its type and its reference
 * count. A new object starts at count 1; when the count reaches 0 the object is freed, releasing
 * the references it holds (hk_destroy). All memory comes from hk_allocate (zeroed) and goes back
 * through free(), so blocks that the wrapper allocates and the engine constructs in place are
 * freed the same way.
 *
 * Calls named Engine_* do the part the engine itself would do (a body, a contact, an event, a
 * solve, a breach, a batch); only tests and the example call them. The other non-static
 * functions are the engine functions the wrapper calls, and a few getters of engine state.
 *
 * Compound shape file (LoadShapeFromCompoundFile): plain text, one child shape a line, '#' starts
 * a comment line:
 *   convex x y z  x y z  ...      a convex vertices shape of the listed points
 *   cylinder ax ay az  bx by bz radius
 */
#define _GNU_SOURCE
#include <math.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>

typedef struct hkObject { int type; int refCount; } hkObject;

/* Shape kinds are numbered as HkShapeType numbers them. */
enum {
    T_LIST = 1, T_BV, T_CONVEX_VERTICES, T_CYLINDER, T_BV_COMPRESSED_MESH, T_SIMPLE_MESH, T_PHANTOM,
    T_RIGID_BODY = 16, T_TRIGGER_VOLUME, T_FIXED_DATA, T_HINGE_DATA, T_LINEAR_CLEARANCE, T_POINT_TO_PATH,
    T_RAGDOLL, T_CONSTRAINT, T_POSITION_MOTOR, T_VELOCITY_MOTOR, T_CALLBACK_MOTOR, T_CURVE, T_BREAK_OFF_UTIL,
    T_FRACTURE, T_BREAKABLE_SHAPE, T_BREAKABLE_BODY, T_BODY_INFO, T_CONNECTION, T_FIXED_CONNECTIVITY,
    T_WORLD, T_GRAPH, T_FACTORY
};

/* The engine's growable array: data, size, capacity (the wrapper reads it as hkArray). */
typedef struct { void **data; int size; int capacity; } PtrArray;

static void arr_push(PtrArray *a, void *p)
{
    if (a->size == a->capacity) {
        a->capacity = a->capacity ? a->capacity * 2 : 4;
        a->data = realloc(a->data, (size_t)a->capacity * sizeof(void *));
    }
    a->data[a->size++] = p;
}

static int arr_find(const PtrArray *a, const void *p)
{
    for (int i = 0; i < a->size; i++)
        if (a->data[i] == p) return i;
    return -1;
}

static void arr_removeAt(PtrArray *a, int i)
{
    memmove(a->data + i, a->data + i + 1, (size_t)(a->size - i - 1) * sizeof(void *));
    a->size--;
}

/* ---- errors ---- */

typedef void (*ErrorReportFn)(const char *msg, void *context);
static ErrorReportFn g_errorReport;
static void *g_errorContext;

void hkBaseSystem_init(ErrorReportFn report, void *context)
{
    g_errorReport = report;
    g_errorContext = context;
}

static void hk_error(const char *format, ...)
{
    char text[512];
    va_list args;
    va_start(args, format);
    vsnprintf(text, sizeof text, format, args);
    va_end(args);
    if (g_errorReport) g_errorReport(text, g_errorContext);
}

/* The error handler object being destroyed stops receiving reports. */
void hkDefaultError_destroy(void *self)
{
    if (self && self == g_errorContext) {
        g_errorReport = NULL;
        g_errorContext = NULL;
    }
}

/* ---- memory ---- */

void *hk_allocate(size_t size) { return calloc(1, size); }
void hk_deallocate(void *memory, size_t size) { (void)size; free(memory); }
void hk_free(void *memory) { free(memory); }

/* Scratch stacks are addressed by 32-bit words, so they are mapped below 4 GiB. The mapping's
 * length is kept in the page before the returned address. */
uint64_t hk_alignedMalloc(uint64_t size, uint64_t align)
{
    size_t page = 4096, length = ((size + page - 1) / page + 1) * page;
    if (align > page) return 0;
    for (uint64_t hint = 0x10000000u; hint + length < 0x100000000ull; hint += 0x1000000u) {
        void *p = mmap((void *)(uintptr_t)hint, length, PROT_READ | PROT_WRITE,
                       MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p == MAP_FAILED) continue;
        if ((uintptr_t)p + length > 0x100000000ull) { munmap(p, length); continue; }
        *(size_t *)p = length;
        return (uint64_t)(uintptr_t)p + page;
    }
    hk_error("Out of memory below 4 GiB for a %llu byte stack", (unsigned long long)size);
    return 0;
}

void hk_alignedFree(uint64_t address)
{
    if (!address) return;
    char *base = (char *)(uintptr_t)address - 4096;
    munmap(base, *(size_t *)base);
}

/* ---- reference counting ---- */

static void hk_destroy(hkObject *o);

void hkReferencedObject_addReference(hkObject *o) { if (o) o->refCount++; }
int hkReferencedObject_getReferenceCount(const hkObject *o) { return o->refCount; }

void hkReferencedObject_removeReference(hkObject *o)
{
    if (o && --o->refCount == 0) hk_destroy(o);
}

static void *hk_retain(void *o) { hkReferencedObject_addReference(o); return o; }
static void hk_release(void *o) { hkReferencedObject_removeReference(o); }

static void *hk_init(void *memory, int type)
{
    hkObject *o = memory;
    if (o) { o->type = type; o->refCount = 1; }
    return o;
}

static void *hk_new(size_t size, int type) { return hk_init(hk_allocate(size), type); }

static void hk_setRef(hkObject **slot, hkObject *value)
{
    hk_retain(value);
    hk_release(*slot);
    *slot = value;
}

/* Slots that hold one or two references: releasing drops them and clears the words. */
void hkSlot_release(hkObject **slot) { hk_release(*slot); *slot = NULL; }
void hkPair_release(hkObject **pair) { hkSlot_release(pair); hkSlot_release(pair + 1); }

/* ---- math blocks: vectors are 4 floats, hkMatrix3 is 3 columns, hkTransform adds a
 *      translation column, hkQsTransform is translation, rotation, scale ---- */

void hkVector4f_setComponents(float *v, float x, float y, float z, float w) { v[0] = x; v[1] = y; v[2] = z; v[3] = w; }
void hkVector4f_setXYZ(const float *source, float *v) { memcpy(v, source, 3 * sizeof(float)); }
void hkVector4f_set(const float *source, float *v) { memcpy(v, source, 4 * sizeof(float)); }
float *hkVector4f_setZero(float *v) { memset(v, 0, 4 * sizeof(float)); return v; }

float *hkMatrix3_setIdentity(float *m)
{
    memset(m, 0, 12 * sizeof(float));
    m[0] = m[5] = m[10] = 1.0f;
    return m;
}

/* Rotation of a quaternion (x, y, z, w) as three columns, translation as the fourth. */
static void transform_set(float *t, const float *q, const float *translation)
{
    float x = q[0], y = q[1], z = q[2], w = q[3];
    float columns[12] = {
        1 - 2 * (y * y + z * z), 2 * (x * y + z * w), 2 * (x * z - y * w), 0,
        2 * (x * y - z * w), 1 - 2 * (x * x + z * z), 2 * (y * z + x * w), 0,
        2 * (x * z + y * w), 2 * (y * z - x * w), 1 - 2 * (x * x + y * y), 0 };
    memcpy(t, columns, sizeof columns);
    memcpy(t + 12, translation, 3 * sizeof(float));
    t[15] = 1.0f;
}

/* To a row-vector matrix: row i is column i of the transform, translation in the fourth row. */
void hkTransformf_toMatrix(const float *t, float *m)
{
    for (int i = 0; i < 4; i++) {
        for (int j = 0; j < 3; j++) m[i * 4 + j] = t[i * 4 + j];
        m[i * 4 + 3] = i == 3 ? 1.0f : 0.0f;
    }
}

/* ---- flags and serialization ---- */

void hkFlags_set(int *flags, int value) { *flags = value; }
void hkFlags_and(int *flags, int mask) { *flags &= mask; }
void hkFlags_or(int *flags, int mask) { *flags |= mask; }

typedef struct { const char *name; } TypeInfo;
static const TypeInfo g_rootLevelContainerType = { "hkRootLevelContainer" };
const TypeInfo *hkRootLevelContainer_getTypeInfo(void) { return &g_rootLevelContainerType; }

/* A root level container is one word: its array of referenced objects. */
void hkRootLevelContainer_init(PtrArray **container) { *container = hk_allocate(sizeof(PtrArray)); }

void hkRootLevelContainer_copy(PtrArray **container, PtrArray *const *other)
{
    hkRootLevelContainer_init(container);
    for (int i = 0; i < (*other)->size; i++) arr_push(*container, hk_retain((*other)->data[i]));
}

void hkRootLevelContainer_destroy(PtrArray **container)
{
    for (int i = 0; i < (*container)->size; i++) hk_release((*container)->data[i]);
    free((*container)->data);
    free(*container);
    *container = NULL;
}

/* A stream writer is a write function followed by its context. */
typedef struct { int (*write)(void *context, const char *data, int length); void *context; } StreamWriter;

int *hkSerializeUtil_save(int *result, PtrArray **container, const TypeInfo *type, StreamWriter *writer, int options)
{
    char text[128];
    int length = snprintf(text, sizeof text, "%s %d %s\n", type->name, (*container)->size, options & 1 ? "text" : "binary");
    *result = writer && writer->write(writer->context, text, length) == length ? 0 : 1;
    return result;
}

/* ---- shapes ---- */

typedef struct { hkObject h; int count; hkObject **children; } ListShape;
typedef struct { hkObject h; hkObject *boundingVolume; hkObject *child; } BvShape;
typedef struct { hkObject h; int count; float (*vertices)[4]; float radius; } ConvexVerticesShape;
typedef struct { hkObject h; float a[4], b[4]; float radius; } CylinderShape;
typedef struct { hkObject h; int numTriangles; float (*triangles)[3][4]; int numPieces; hkObject **pieces; float (*transforms)[16]; int welding; } BvCompressedMeshShape;
typedef struct { hkObject h; int numVertices; float (*vertices)[4]; int numTriangles; int (*triangles)[3]; int *materials; } SimpleMeshShape;
typedef struct Body Body;
typedef struct { hkObject h; void (*callback)(void *self, Body *body, int entering); void (*destroyed)(void *self); PtrArray *inside; } PhantomShape;

float hkConvexShape_getDefaultRadius(void) { return 0.05f; }

ListShape *hkpListShape_new(hkObject **children, int count)
{
    ListShape *list = hk_new(sizeof *list, T_LIST);
    list->count = count;
    list->children = hk_allocate((size_t)count * sizeof(hkObject *));
    for (int i = 0; i < count; i++) list->children[i] = hk_retain(children[i]);
    return list;
}

int hkpListShape_getNumChildren(const ListShape *list)
{
    int n = 0;
    for (int i = 0; i < list->count; i++) n += list->children[i] != NULL;
    return n;
}

hkObject *hkpListShape_getChild(const ListShape *list, int key)
{
    return key >= 0 && key < list->count ? list->children[key] : NULL;
}

static void list_removeKey(hkObject *shape, unsigned key)
{
    if (!shape || shape->type != T_LIST) { hk_error("The body's shape is not a list shape"); return; }
    ListShape *list = (ListShape *)shape;
    if (key < (unsigned)list->count) hkSlot_release(&list->children[key]);
}

/* The shape container of a list is the list itself; keys are child indices, -1 after the last. */
hkObject *hkpShapeContainer_getChildShape(const ListShape *list, unsigned key, void *buffer)
{
    (void)buffer;
    return hkpListShape_getChild(list, (int)key);
}

unsigned hkpShapeContainer_getNextKey(const ListShape *list, unsigned key)
{
    for (unsigned next = key + 1; next < (unsigned)list->count; next++)
        if (list->children[next]) return next;
    return 0xFFFFFFFFu;
}

void hkpShapeBuffer_destroy(void *buffer) { free(buffer); }

BvShape *hkpBvShape_init(BvShape *memory, hkObject *boundingVolume, hkObject *child)
{
    hk_init(memory, T_BV);
    memory->boundingVolume = hk_retain(boundingVolume);
    memory->child = hk_retain(child);
    return memory;
}

static void centroid(const float (*points)[4], int count, float *out)
{
    memset(out, 0, 4 * sizeof(float));
    for (int i = 0; i < count; i++)
        for (int k = 0; k < 3; k++) out[k] += points[i][k] / (float)count;
}

/* With shrink, each vertex moves toward the centroid by the convex radius (never past it), so
 * the rounded hull keeps the size of the given points. */
ConvexVerticesShape *hkpConvexVerticesShape_new(const float *vertices, int count, unsigned char shrink, float radius)
{
    ConvexVerticesShape *shape = hk_new(sizeof *shape, T_CONVEX_VERTICES);
    shape->count = count;
    shape->radius = radius;
    shape->vertices = hk_allocate((size_t)count * sizeof *shape->vertices);
    for (int i = 0; i < count; i++) memcpy(shape->vertices[i], vertices + 3 * i, 3 * sizeof(float));
    if (shrink && count > 0) {
        float center[4];
        centroid((const float (*)[4])shape->vertices, count, center);
        for (int i = 0; i < count; i++) {
            float d[3], length = 0;
            for (int k = 0; k < 3; k++) { d[k] = shape->vertices[i][k] - center[k]; length += d[k] * d[k]; }
            length = sqrtf(length);
            float scale = length > radius ? (length - radius) / length : 0.0f;
            for (int k = 0; k < 3; k++) shape->vertices[i][k] = center[k] + d[k] * scale;
        }
    }
    return shape;
}

int hkpConvexVerticesShape_getNumVertices(const ConvexVerticesShape *shape) { return shape->count; }
void hkpConvexVerticesShape_getVertex(const ConvexVerticesShape *shape, int i, float *out) { memcpy(out, shape->vertices[i], 4 * sizeof(float)); }
float hkpConvexShape_getRadius(const hkObject *shape)
{
    return shape->type == T_CYLINDER ? ((const CylinderShape *)shape)->radius : ((const ConvexVerticesShape *)shape)->radius;
}

/* ---- compound shape files ---- */

static hkObject *parse_shape(char *line)
{
    char kind[16];
    int used = 0;
    if (sscanf(line, "%15s%n", kind, &used) != 1) return NULL;
    char *p = line + used, *end;
    float numbers[3 * 256];
    int n = 0;
    for (float value = strtof(p, &end); end != p && n < 3 * 256; value = strtof(p, &end)) {
        numbers[n++] = value;
        p = end;
    }
    if (strcmp(kind, "convex") == 0 && n >= 3 && n % 3 == 0)
        return (hkObject *)hkpConvexVerticesShape_new(numbers, n / 3, 0, hkConvexShape_getDefaultRadius());
    if (strcmp(kind, "cylinder") == 0 && n == 7) {
        CylinderShape *cylinder = hk_new(sizeof *cylinder, T_CYLINDER);
        memcpy(cylinder->a, numbers, 3 * sizeof(float));
        memcpy(cylinder->b, numbers + 3, 3 * sizeof(float));
        cylinder->radius = numbers[6];
        return (hkObject *)cylinder;
    }
    return NULL;
}

/* Loads the file's compound shape and gives its child at index with a reference of its own. */
hkObject *LoadShapeFromCompoundFile(const char *fileName, int index)
{
    FILE *file = fopen(fileName, "r");
    if (!file) { hk_error("Cannot open compound shape file '%s'", fileName); return NULL; }
    PtrArray children = { 0 };
    char line[4096];
    int lineNumber = 0, failed = 0;
    while (!failed && fgets(line, sizeof line, file)) {
        lineNumber++;
        char *text = line + strspn(line, " \t\r\n");
        if (*text == '\0' || *text == '#') continue;
        hkObject *shape = parse_shape(text);
        if (shape) arr_push(&children, shape);
        else { hk_error("%s:%d: not a shape", fileName, lineNumber); failed = 1; }
    }
    fclose(file);
    hkObject *result = NULL;
    if (!failed) {
        ListShape *compound = hkpListShape_new((hkObject **)children.data, children.size);
        if (index >= 0 && index < children.size) result = hk_retain(compound->children[index]);
        else hk_error("Compound shape '%s' has %d shapes, no shape %d", fileName, children.size, index);
        hk_release(compound);
    }
    for (int i = 0; i < children.size; i++) hk_release(children.data[i]);
    free(children.data);
    return result;
}

float hkpCylinderShape_getRadius(const CylinderShape *shape) { return shape->radius; }

/* ---- geometry and mass ---- */

typedef struct { int numVertices; int numTriangles; float (*vertices)[4]; int (*triangles)[4]; } Geometry;

Geometry *hkGeometry_ctor(Geometry *g) { memset(g, 0, sizeof *g); return g; }

void hkGeometry_dtor(Geometry *g)
{
    free(g->vertices);
    free(g->triangles);
    memset(g, 0, sizeof *g);
}

int hkGeometry_getNumVertices(const Geometry *g) { return g->numVertices; }
float *hkGeometry_getVertex(Geometry *g, int i) { return g->vertices[i]; }

/* Adds three vertices and the triangle over them (with its material). */
void hkGeometry_appendTriangle(Geometry *g, const float *a, const float *b, const float *c, int material)
{
    const float *corners[3] = { a, b, c };
    g->vertices = realloc(g->vertices, (size_t)(g->numVertices + 3) * sizeof *g->vertices);
    g->triangles = realloc(g->triangles, (size_t)(g->numTriangles + 1) * sizeof *g->triangles);
    for (int k = 0; k < 3; k++) {
        memcpy(g->vertices[g->numVertices + k], corners[k], 3 * sizeof(float));
        g->vertices[g->numVertices + k][3] = 0;
        g->triangles[g->numTriangles][k] = g->numVertices + k;
    }
    g->triangles[g->numTriangles][3] = material;
    g->numVertices += 3;
    g->numTriangles++;
}

typedef struct { float volume; float mass; float centerOfMass[4]; float inertia[12]; } MassProperties;
MassProperties *hkMassProperties_ctor(MassProperties *m) { memset(m, 0, sizeof *m); return m; }

BvCompressedMeshShape *hkpBvCompressedMeshShape_new(const Geometry *geometry, hkObject **pieces, const float (*transforms)[16], int numPieces, int welding)
{
    BvCompressedMeshShape *mesh = hk_new(sizeof *mesh, T_BV_COMPRESSED_MESH);
    mesh->welding = welding;
    mesh->numTriangles = geometry ? geometry->numTriangles : 0;
    mesh->triangles = hk_allocate((size_t)mesh->numTriangles * sizeof *mesh->triangles);
    for (int t = 0; t < mesh->numTriangles; t++)
        for (int k = 0; k < 3; k++) memcpy(mesh->triangles[t][k], geometry->vertices[geometry->triangles[t][k]], 4 * sizeof(float));
    mesh->numPieces = numPieces;
    mesh->pieces = hk_allocate((size_t)numPieces * sizeof(hkObject *));
    mesh->transforms = hk_allocate((size_t)numPieces * sizeof *mesh->transforms);
    for (int i = 0; i < numPieces; i++) {
        mesh->pieces[i] = hk_retain(pieces[i]);
        memcpy(mesh->transforms[i], transforms[i], sizeof *transforms);
    }
    return mesh;
}

int hkpBvCompressedMeshShape_getNumTriangles(const BvCompressedMeshShape *mesh) { return mesh->numTriangles; }
int hkpBvCompressedMeshShape_getNumConvexShapes(const BvCompressedMeshShape *mesh) { return mesh->numPieces; }

/* Translation of the convex piece i, where its transform placed it. */
void hkpBvCompressedMeshShape_getConvexTranslation(const BvCompressedMeshShape *mesh, int i, float *out)
{
    memcpy(out, mesh->transforms[i] + 12, 3 * sizeof(float));
}

SimpleMeshShape *HkSimpleMeshShape_Create(int vertexCount, const float *vertices, int indexCount, const int *indices, int materialCount, const int *materials)
{
    SimpleMeshShape *mesh = hk_new(sizeof *mesh, T_SIMPLE_MESH);
    mesh->numVertices = vertexCount;
    mesh->vertices = hk_allocate((size_t)vertexCount * sizeof *mesh->vertices);
    for (int i = 0; i < vertexCount; i++) memcpy(mesh->vertices[i], vertices + 3 * i, 3 * sizeof(float));
    mesh->numTriangles = indexCount / 3;
    mesh->triangles = hk_allocate((size_t)mesh->numTriangles * sizeof *mesh->triangles);
    memcpy(mesh->triangles, indices, (size_t)mesh->numTriangles * sizeof *mesh->triangles);
    if (materialCount > 0) {
        mesh->materials = hk_allocate((size_t)mesh->numTriangles * sizeof(int));
        memcpy(mesh->materials, materials, (size_t)(materialCount < mesh->numTriangles ? materialCount : mesh->numTriangles) * sizeof(int));
    }
    return mesh;
}

int hkpSimpleMeshShape_getNumTriangles(const SimpleMeshShape *mesh) { return mesh->numTriangles; }
int hkpSimpleMeshShape_getMaterial(const SimpleMeshShape *mesh, int triangle) { return mesh->materials ? mesh->materials[triangle] : -1; }

/* ---- phantom callback shapes ---- */

void hkpPhantomCallbackShape_init(PhantomShape *shape, void (*callback)(void *, Body *, int), void (*destroyed)(void *))
{
    hk_init(shape, T_PHANTOM);
    shape->callback = callback;
    shape->destroyed = destroyed;
    shape->inside = hk_allocate(sizeof(PtrArray));
}

/* A body overlapping the phantom or not any more: the callback runs only on a change. */
void Engine_PhantomOverlap(PhantomShape *shape, Body *body, int entering)
{
    int i = arr_find(shape->inside, body);
    if (entering && i < 0) arr_push(shape->inside, body);
    else if (!entering && i >= 0) arr_removeAt(shape->inside, i);
    else return;
    shape->callback(shape, body, entering);
}

/* ---- shape batches: cells handed over by the engine, a shape back for each ---- */

typedef struct { int count; int (*cells)[3]; hkObject **results; } ShapeBatch;
static ShapeBatch *g_batches;
static int g_numBatches;

int Engine_NewShapeBatch(int count, const int *cells)
{
    g_batches = realloc(g_batches, (size_t)(g_numBatches + 1) * sizeof *g_batches);
    ShapeBatch *batch = &g_batches[g_numBatches];
    batch->count = count;
    batch->cells = hk_allocate((size_t)count * sizeof *batch->cells);
    memcpy(batch->cells, cells, (size_t)count * sizeof *batch->cells);
    batch->results = hk_allocate((size_t)count * sizeof(hkObject *));
    return g_numBatches++;
}

static ShapeBatch *batch_get(int id, int index)
{
    if (id < 0 || id >= g_numBatches) { hk_error("No shape batch %d", id); return NULL; }
    if (index >= g_batches[id].count) { hk_error("Shape batch %d has no shape %d", id, index); return NULL; }
    return &g_batches[id];
}

int HkShapeBatch_GetCount(int id) { ShapeBatch *batch = batch_get(id, -1); return batch ? batch->count : 0; }

void HkShapeBatch_GetInfo(int id, int index, int *cell)
{
    ShapeBatch *batch = batch_get(id, index);
    if (batch) memcpy(cell, batch->cells[index], sizeof batch->cells[index]);
}

void HkShapeBatch_SetResult(int id, int index, hkObject *shape)
{
    ShapeBatch *batch = batch_get(id, index);
    if (batch) hk_setRef(&batch->results[index], shape);
}

hkObject *Engine_GetShapeBatchResult(int id, int index) { ShapeBatch *batch = batch_get(id, index); return batch ? batch->results[index] : NULL; }

/* ---- contacts ---- */

typedef struct { float position[4]; float separatingNormal[4]; } ContactPoint; /* normal w: distance */
typedef struct { float impulseApplied; unsigned char wasUsed; float impulseScaling; float maxAcceleration; } ContactProperties;
typedef struct { int source; int padding; Body *bodies[2]; } CollisionEvent;
typedef struct { CollisionEvent base; ContactPoint *contactPoint; ContactProperties *properties; ContactPoint point; ContactProperties props; } ContactPointEvent;

static void contact_set(ContactPoint *cp, const float *position, const float *normal, float distance)
{
    memcpy(cp->position, position, 3 * sizeof(float));
    memcpy(cp->separatingNormal, normal, 3 * sizeof(float));
    cp->separatingNormal[3] = distance;
}

ContactPoint *Engine_NewContactPoint(const float *position, const float *normal, float distance)
{
    ContactPoint *cp = hk_allocate(sizeof *cp);
    contact_set(cp, position, normal, distance);
    return cp;
}

/* The solver's results for one contact: it was used when it applied an impulse. */
ContactProperties *Engine_NewContactPointProperties(float impulseApplied)
{
    ContactProperties *p = hk_allocate(sizeof *p);
    p->impulseApplied = impulseApplied;
    p->wasUsed = impulseApplied != 0.0f;
    p->impulseScaling = 1.0f;
    return p;
}

float *hkContactPoint_getPosition(ContactPoint *cp) { return cp->position; }
float *hkContactPoint_getSeparatingNormal(ContactPoint *cp) { return cp->separatingNormal; }
float hkContactPoint_getDistance(const ContactPoint *cp) { return cp->separatingNormal[3]; }
void hkContactPoint_setDistance(ContactPoint *cp, float distance) { cp->separatingNormal[3] = distance; }
void hkContactPoint_flip(ContactPoint *cp) { for (int k = 0; k < 3; k++) cp->separatingNormal[k] = -cp->separatingNormal[k]; }
float hkpSolverResults_getImpulseApplied(const ContactProperties *p) { return p->impulseApplied; }
unsigned char hkpContactPointProperties_wasUsed(const ContactProperties *p) { return p->wasUsed; }

/* The listener base class handles collisions added and removed by doing nothing more. */
void hkpContactListener_collisionAddedCallback(void *listener, CollisionEvent *e) { (void)listener; (void)e; }
void hkpContactListener_collisionRemovedCallback(void *listener, CollisionEvent *e) { (void)listener; (void)e; }

Body *hkpCollisionEvent_getBody(const CollisionEvent *e, int source) { return source == 0 || source == 1 ? e->bodies[source] : NULL; }

/* ---- rigid bodies ---- */

struct Body {
    hkObject h;
    char *name;
    int quality;                      /* the collidable: its quality type */
    unsigned short contactPointCallbackDelay;
    int active;
    hkObject *shape;
    PtrArray contactListeners;
    PtrArray activationListeners;
};
typedef struct { void (*contactPointCallback)(void *self, ContactPointEvent *e); } ContactListener;
typedef struct { void (*activated)(void *self, Body *b); void (*deactivated)(void *self, Body *b); } ActivationListener;

Body *Engine_NewRigidBody(const char *name, hkObject *shape)
{
    Body *body = hk_new(sizeof *body, T_RIGID_BODY);
    body->name = strdup(name ? name : "");
    body->quality = 3; /* moving */
    body->active = 1;
    body->shape = hk_retain(shape);
    return body;
}

const char *hkpWorldObject_getName(const Body *body) { return body->name; }
int *hkpWorldObject_getCollidable(Body *body) { return &body->quality; }
int hkpCollidable_getQualityType(const int *collidable) { return *collidable; }
void hkpCollidable_setQualityType(int *collidable, int quality) { *collidable = quality; }
unsigned short hkpEntity_getContactPointCallbackDelay(const Body *body) { return body->contactPointCallbackDelay; }
void hkpEntity_setContactPointCallbackDelay(Body *body, unsigned short delay) { body->contactPointCallbackDelay = delay; }
hkObject *hkpEntity_getShape(const Body *body) { return body->shape; }

void hkpEntity_addContactListener(Body *body, void *listener)
{
    if (arr_find(&body->contactListeners, listener) < 0) arr_push(&body->contactListeners, listener);
}

void hkpEntity_removeContactListener(Body *body, void *listener)
{
    int i = arr_find(&body->contactListeners, listener);
    if (i >= 0) arr_removeAt(&body->contactListeners, i);
}

int hkpEntity_getNumContactListeners(const Body *body) { return body->contactListeners.size; }
void hkpEntity_addActivationListener(Body *body, void *listener) { arr_push(&body->activationListeners, listener); }

void hkpEntity_removeActivationListener(Body *body, void *listener)
{
    int i = arr_find(&body->activationListeners, listener);
    if (i >= 0) arr_removeAt(&body->activationListeners, i);
}

/* The body goes to sleep or wakes up; listeners hear of a change only. */
void Engine_SetActive(Body *body, int active)
{
    if (!body->active == !active) return;
    body->active = active != 0;
    for (int i = 0; i < body->activationListeners.size; i++) {
        ActivationListener *l = body->activationListeners.data[i];
        (active ? l->activated : l->deactivated)(l, body);
    }
}

ContactPointEvent *Engine_NewContactPointEvent(Body *a, Body *b, const float *position, const float *normal, float distance)
{
    ContactPointEvent *e = hk_allocate(sizeof *e);
    e->base.bodies[0] = a;
    e->base.bodies[1] = b;
    contact_set(&e->point, position, normal, distance);
    e->props.impulseScaling = 1.0f;
    e->contactPoint = &e->point;
    e->properties = &e->props;
    return e;
}

/* Hands the event to the contact listeners of the first, then the second body; returns how
 * many listeners were called. */
int Engine_FireContactPointEvent(ContactPointEvent *e)
{
    int called = 0;
    for (int source = 0; source < 2; source++) {
        Body *body = e->base.bodies[source];
        if (!body) continue;
        e->base.source = source;
        for (int i = 0; i < body->contactListeners.size; i++, called++) {
            ContactListener *l = body->contactListeners.data[i];
            l->contactPointCallback(l, e);
        }
    }
    return called;
}

void hkpAddModifierUtil_setImpulseScalingForContact(ContactPointEvent *e, Body *a, Body *b, float fraction, float maxAcceleration)
{
    int match = (e->base.bodies[0] == a && e->base.bodies[1] == b) || (e->base.bodies[0] == b && e->base.bodies[1] == a);
    if (!match) { hk_error("The bodies are not the ones of this contact"); return; }
    e->properties->impulseScaling = fraction;
    e->properties->maxAcceleration = maxAcceleration;
}

void hkpContactPointEvent_getImpulseScaling(const ContactPointEvent *e, float *fraction, float *maxAcceleration)
{
    *fraction = e->properties->impulseScaling;
    *maxAcceleration = e->properties->maxAcceleration;
}

typedef struct { float position[4]; float rotation[4]; float mass; float friction; float restitution; int quality; hkObject *shape; } RigidBodyCinfo;

RigidBodyCinfo *hkpRigidBodyCinfo_ctor(RigidBodyCinfo *info)
{
    memset(info, 0, sizeof *info);
    info->rotation[3] = 1.0f;
    info->mass = 1.0f;
    info->friction = 0.5f;
    info->quality = -1; /* taken from the motion type when the body is made */
    return info;
}

/* ---- trigger volumes ---- */

typedef struct {
    hkObject h;
    Body *body;
    void (*callback)(void *self, Body *body, int eventType);
    PtrArray inside, overlapping, pending, pendingFlags;
} TriggerVolume;

TriggerVolume *hkpTriggerVolume_new(Body *body, void (*callback)(void *, Body *, int))
{
    TriggerVolume *tv = hk_new(sizeof *tv, T_TRIGGER_VOLUME);
    tv->body = hk_retain(body);
    tv->callback = callback;
    return tv;
}

/* Queues a body entering or leaving; Engine_TriggerVolumeStep reports the step's events. */
void Engine_TriggerVolumeOverlap(TriggerVolume *tv, Body *body, int entering)
{
    int i = arr_find(&tv->pending, body);
    if (i < 0) { arr_push(&tv->pending, body); arr_push(&tv->pendingFlags, 0); i = tv->pending.size - 1; }
    intptr_t flags = (intptr_t)tv->pendingFlags.data[i] | (entering ? 1 : 2);
    tv->pendingFlags.data[i] = (void *)((flags & 3) | (entering ? 4 : 0)); /* 4: the last move was in */
}

/* One callback a body with its flags (1 entered, 2 left, 3 both); the bodies inside change. */
void Engine_TriggerVolumeStep(TriggerVolume *tv)
{
    for (int i = 0; i < tv->pending.size; i++) {
        Body *body = tv->pending.data[i];
        intptr_t flags = (intptr_t)tv->pendingFlags.data[i];
        int at = arr_find(&tv->inside, body);
        if ((flags & 4) && at < 0) arr_push(&tv->inside, hk_retain(body));
        if (!(flags & 4) && at >= 0) { arr_removeAt(&tv->inside, at); hk_release(body); }
        tv->callback(tv, body, (int)(flags & 3));
    }
    tv->pending.size = tv->pendingFlags.size = 0;
}

PtrArray *hkpTriggerVolume_getOverlappingBodies(TriggerVolume *tv) { return &tv->overlapping; }

void hkpTriggerVolume_updateOverlaps(TriggerVolume *tv)
{
    tv->overlapping.size = 0;
    for (int i = 0; i < tv->inside.size; i++) arr_push(&tv->overlapping, tv->inside.data[i]);
}

int hkArray_getSize(const PtrArray *a) { return a->size; }
void **hkArray_getAt(PtrArray *a, int i) { return &a->data[i]; }

/* Arrays of 32-bit keys and of 32-byte break-off points, in the same data, size, capacity form. */
typedef struct { uint32_t *data; int size; int capacity; } KeyArray;
void hkArray_uint32_clear(KeyArray *a) { a->size = 0; }
int hkArray_uint32_getSize(const KeyArray *a) { return a->size; }
uint32_t *hkArray_uint32_get(KeyArray *a, int i) { return &a->data[i]; }
typedef struct { float position[4]; float impulse; uint32_t key; float reserved[2]; } BreakOffPoint;
typedef struct { BreakOffPoint *data; int size; int capacity; } BreakOffPoints;
int hkpBreakOffPoints_getSize(const BreakOffPoints *points) { return points->size; }
BreakOffPoint *hkpBreakOffPoints_get(BreakOffPoints *points, int i) { return &points->data[i]; }

/* ---- constraints and motors ---- */

typedef struct { hkObject h; float limits[6]; float maxFrictionForce; float targetPosition; hkObject *motor; } LinearClearanceData;
typedef struct { hkObject h; int orientation; } PointToPathData;
typedef struct { hkObject h; float planeMin, planeMax, twistMin, twistMax, maxFrictionTorque, coneMin, coneMax; int coneStabilization; float frame[6][3]; } RagdollData;
typedef struct { hkObject h; hkObject *data; int motorEnabled; } ConstraintInstance;
typedef struct { hkObject h; int callbackType; void (*callback)(void *motor, float *input, float *output); } Motor;

void *hkpFixedConstraintData_ctor(void *memory) { return hk_init(memory, T_FIXED_DATA); }
void *hkpHingeConstraintData_ctor(void *memory) { return hk_init(memory, T_HINGE_DATA); }
void *hkpLinearClearanceConstraintData_ctor(void *memory) { return hk_init(memory, T_LINEAR_CLEARANCE); }

void hkpLinearClearanceConstraintData_setLimits(LinearClearanceData *d, float min0, float max0, float min1, float max1, float min2, float max2)
{
    float limits[6] = { min0, max0, min1, max1, min2, max2 };
    memcpy(d->limits, limits, sizeof limits);
}

float hkpLinearClearanceConstraintData_getLimit(const LinearClearanceData *d, int i) { return d->limits[i]; }
float hkpLinearClearanceConstraintData_getMaxFrictionForce(const LinearClearanceData *d) { return d->maxFrictionForce; }
void hkpLinearClearanceConstraintData_setMaxFrictionForce(LinearClearanceData *d, float f) { d->maxFrictionForce = f; }
float hkpLinearClearanceConstraintData_getTargetPosition(const LinearClearanceData *d) { return d->targetPosition; }
void hkpLinearClearanceConstraintData_setTargetPosition(LinearClearanceData *d, float p) { d->targetPosition = p; }
void hkpLinearClearanceConstraintData_setMotor(LinearClearanceData *d, hkObject *motor) { hk_setRef(&d->motor, motor); }
hkObject *hkpLinearClearanceConstraintData_getMotor(const LinearClearanceData *d) { return d->motor; }

ConstraintInstance *Engine_NewConstraint(hkObject *data)
{
    ConstraintInstance *c = hk_new(sizeof *c, T_CONSTRAINT);
    c->data = hk_retain(data);
    return c;
}

void hkpLinearClearanceConstraintData_setMotorEnabled(LinearClearanceData *d, ConstraintInstance *c, unsigned char enabled)
{
    if (c->data != &d->h) { hk_error("The constraint does not use this constraint data"); return; }
    c->motorEnabled = enabled;
}

int hkpConstraintInstance_isMotorEnabled(const ConstraintInstance *c) { return c->motorEnabled; }

PointToPathData *hkpPointToPathConstraintData_ctor(PointToPathData *d)
{
    hk_init(d, T_POINT_TO_PATH);
    d->orientation = 1;
    return d;
}

void hkpPointToPathConstraintData_setOrientationType(PointToPathData *d, int orientation) { d->orientation = orientation; }
int hkpPointToPathConstraintData_getOrientationType(const PointToPathData *d) { return d->orientation; }

RagdollData *hkpRagdollConstraintData_new(void) { return hk_new(sizeof(RagdollData), T_RAGDOLL); }
float HkRagdollConstraintData_GetPlaneMinAngularLimit(const RagdollData *d) { return d->planeMin; }
void HkRagdollConstraintData_SetPlaneMinAngularLimit(RagdollData *d, float v) { d->planeMin = v; }
float HkRagdollConstraintData_GetPlaneMaxAngularLimit(const RagdollData *d) { return d->planeMax; }
void HkRagdollConstraintData_SetPlaneMaxAngularLimit(RagdollData *d, float v) { d->planeMax = v; }
float HkRagdollConstraintData_GetTwistMinAngularLimit(const RagdollData *d) { return d->twistMin; }
void HkRagdollConstraintData_SetTwistMinAngularLimit(RagdollData *d, float v) { d->twistMin = v; }
float HkRagdollConstraintData_GetTwistMaxAngularLimit(const RagdollData *d) { return d->twistMax; }
void HkRagdollConstraintData_SetTwistMaxAngularLimit(RagdollData *d, float v) { d->twistMax = v; }
float HkRagdollConstraintData_GetMaxFrictionTorque(const RagdollData *d) { return d->maxFrictionTorque; }
void HkRagdollConstraintData_SetMaxFrictionTorque(RagdollData *d, float v) { d->maxFrictionTorque = v; }

typedef struct { float x, y, z; } Vector3;

void HkRagdollConstraintData_SetInBodySpaceInternal(RagdollData *d, Vector3 pivotA, Vector3 pivotB, Vector3 planeAxisA, Vector3 planeAxisB, Vector3 twistAxisA, Vector3 twistAxisB)
{
    Vector3 frame[6] = { pivotA, pivotB, planeAxisA, planeAxisB, twistAxisA, twistAxisB };
    for (int i = 0; i < 6; i++) { d->frame[i][0] = frame[i].x; d->frame[i][1] = frame[i].y; d->frame[i][2] = frame[i].z; }
}

void HkRagdollConstraintData_SetAsymmetricConeAngle(RagdollData *d, float coneMin, float coneMax) { d->coneMin = coneMin; d->coneMax = coneMax; }
void HkRagdollConstraintData_SetConeLimitStabilization(RagdollData *d, unsigned char enable) { d->coneStabilization = enable; }

/* Getters: the frame as 18 floats in SetInBodySpaceInternal's order; the cone angles and
 * stabilization. */
void hkpRagdollConstraintData_getFrame(const RagdollData *d, float *out) { memcpy(out, d->frame, sizeof d->frame); }
int hkpRagdollConstraintData_getCone(const RagdollData *d, float *coneMin, float *coneMax)
{
    *coneMin = d->coneMin;
    *coneMax = d->coneMax;
    return d->coneStabilization;
}

Motor *hkpPositionConstraintMotor_new(void) { return hk_new(sizeof(Motor), T_POSITION_MOTOR); }
Motor *hkpVelocityConstraintMotor_new(void) { return hk_new(sizeof(Motor), T_VELOCITY_MOTOR); }

Motor *hkpCallbackConstraintMotor_new(int callbackType, void (*callback)(void *, float *, float *))
{
    Motor *motor = hk_new(sizeof *motor, T_CALLBACK_MOTOR);
    motor->callbackType = callbackType;
    motor->callback = callback;
    return motor;
}

/* The solver asks the motor for its target; the output starts at the current position. */
float Engine_SolveCallbackMotor(Motor *motor, float effectiveMass, float currentPosition)
{
    float input[2] = { effectiveMass, currentPosition }, output[2] = { currentPosition, 0 };
    if (motor->h.type != T_CALLBACK_MOTOR) { hk_error("Motor of type %d has no callback", motor->h.type); return currentPosition; }
    motor->callback(motor, input, output);
    return output[0];
}

void hkReal_set(float *value, float v) { *value = v; }

hkObject *hkpLinearParametricCurve_new(void) { return hk_new(sizeof(hkObject), T_CURVE); }

/* ---- break-off parts ---- */

enum { LIMIT_PIECE, LIMIT_ENTITY, LIMIT_CONSTRAINT };
typedef struct { Body *entity; uint32_t key; int kind; unsigned char maxImpulse; float maxConstraintImpulse; } Limit;
typedef int (*GameLogicFn)(Body *limited, Body *other, uint32_t key, unsigned char *maxImpulse);
typedef struct { hkObject h; GameLogicFn gameLogic; Limit *limits; int numLimits; } BreakOffUtil;

/* hkUFloat8: 0 is zero; otherwise the top five bits are an exponent e and the low three a
 * mantissa m, for (8 + m) * 2^(e - 15). A value is stored as the nearest code. */
static float ufloat8_decode(unsigned char code) { return code ? ldexpf(8.0f + (code & 7), (code >> 3) - 15) : 0.0f; }

static unsigned char ufloat8_encode(float value)
{
    unsigned char best = 0;
    for (int code = 1; code < 256; code++)
        if (fabsf(ufloat8_decode((unsigned char)code) - value) < fabsf(ufloat8_decode(best) - value)) best = (unsigned char)code;
    return best;
}

float hkUFloat8_getReal(const unsigned char *value) { return ufloat8_decode(*value); }

BreakOffUtil *hkpBreakOffPartsUtil_new(GameLogicFn gameLogic)
{
    BreakOffUtil *util = hk_new(sizeof *util, T_BREAK_OFF_UTIL);
    util->gameLogic = gameLogic;
    return util;
}

static int limit_find(const BreakOffUtil *util, const Body *entity, int kind, uint32_t key)
{
    for (int i = 0; i < util->numLimits; i++) {
        const Limit *l = &util->limits[i];
        if (l->entity == entity && l->kind == kind && (kind != LIMIT_PIECE || l->key == key)) return i;
    }
    return -1;
}

static Limit *limit_set(BreakOffUtil *util, Body *entity, int kind, uint32_t key)
{
    int i = limit_find(util, entity, kind, key);
    if (i < 0) {
        util->limits = realloc(util->limits, (size_t)(util->numLimits + 1) * sizeof(Limit));
        i = util->numLimits++;
        util->limits[i] = (Limit){ entity, key, kind, 0, 0 };
    }
    return &util->limits[i];
}

static void limit_remove(BreakOffUtil *util, const Body *entity, int kind, uint32_t key)
{
    int i = limit_find(util, entity, kind, key);
    if (i >= 0) util->limits[i] = util->limits[--util->numLimits];
}

void hkpBreakOffPartsUtil_markPieceBreakable(BreakOffUtil *util, Body *entity, uint32_t key, float maxImpulse) { limit_set(util, entity, LIMIT_PIECE, key)->maxImpulse = ufloat8_encode(maxImpulse); }
void hkpBreakOffPartsListener_markEntityBreakable(BreakOffUtil *util, Body *entity, float maxImpulse) { limit_set(util, entity, LIMIT_ENTITY, 0)->maxImpulse = ufloat8_encode(maxImpulse); }
void hkpBreakOffPartsListener_setMaxConstraintImpulse(BreakOffUtil *util, Body *entity, float maxImpulse) { limit_set(util, entity, LIMIT_CONSTRAINT, 0)->maxConstraintImpulse = maxImpulse; }
void hkpBreakOffPartsListener_unmarkEntityBreakable(BreakOffUtil *util, Body *entity) { limit_remove(util, entity, LIMIT_ENTITY, 0); }
void hkpBreakOffPartsListener_unmarkPieceBreakable(BreakOffUtil *util, Body *entity, uint32_t key) { limit_remove(util, entity, LIMIT_PIECE, key); }

/* The limit the engine holds (kind 0 piece, 1 entity, 2 constraint impulse), or -1 for none. */
float hkpBreakOffPartsUtil_getLimit(const BreakOffUtil *util, const Body *entity, int kind, uint32_t key)
{
    int i = limit_find(util, entity, kind, key);
    if (i < 0) return -1.0f;
    return kind == LIMIT_CONSTRAINT ? util->limits[i].maxConstraintImpulse : ufloat8_decode(util->limits[i].maxImpulse);
}

void hkpBreakOffPartsListener_destroy(BreakOffUtil *util)
{
    free(util->limits);
    util->limits = NULL;
    util->numLimits = 0;
}

void hkpBreakOffPartsUtil_removeKeysFromListShape(Body *entity, const uint32_t *keys, int count)
{
    for (int i = 0; i < count; i++) list_removeKey(entity->shape, keys[i]);
}

/* A contact impulse on the piece key of a body: over the piece's limit (or else the body's), the
 * game logic decides; a piece broken off leaves the body's list shape. Returns 1 when broken. */
int Engine_ContactImpulse(BreakOffUtil *util, Body *limited, Body *other, uint32_t key, float impulse)
{
    int i = limit_find(util, limited, LIMIT_PIECE, key);
    if (i < 0) i = limit_find(util, limited, LIMIT_ENTITY, 0);
    if (i < 0) return 0;
    unsigned char limit = util->limits[i].maxImpulse;
    int isPiece = util->limits[i].kind == LIMIT_PIECE;
    if (impulse <= ufloat8_decode(limit)) return 0;
    if (util->gameLogic(limited, other, key, &limit) != 0) return 0;
    list_removeKey(limited->shape, key);
    if (isPiece) limit_remove(util, limited, LIMIT_PIECE, key);
    return 1;
}

/* ---- fractures ---- */

typedef struct {
    hkObject h;
    int kind;
    unsigned char flattenHierarchy;
    int refitType;
    hkObject *geometry;
    int numIterations, numSitesToGenerate, seed;
    float randomRange, splitGeometryScale[4];
    unsigned char splitLargestVolumesFirst;
    int randomSeed[4], numObjectsOnLevel[4];
    float clipZoneWidth, shiftToSmallerCrossSection;
} Fracture;

enum { FRACTURE_RANDOM_SPLIT = 3, FRACTURE_VORONOI = 6, FRACTURE_DECOMPOSE = 9 };

static Fracture *fracture_new(int kind) { Fracture *f = hk_new(sizeof *f, T_FRACTURE); f->kind = kind; return f; }
unsigned char HkdFracture_GetFlattenHierarchy(const Fracture *f) { return f->flattenHierarchy; }
void HkdFracture_SetFlattenHierarchy(Fracture *f, unsigned char v) { f->flattenHierarchy = v; }
int HkdFracture_GetRefitType(const Fracture *f) { return f->refitType; }
void HkdFracture_SetRefitType(Fracture *f, int v) { f->refitType = v; }
static void fracture_setGeometry(Fracture *f, hkObject *geometry) { hk_setRef(&f->geometry, geometry); }

Fracture *HkdVoronoiFracture_Create(void) { return fracture_new(FRACTURE_VORONOI); }
int HkdVoronoiFracture_GetNumIterations(const Fracture *f) { return f->numIterations; }
void HkdVoronoiFracture_SetNumIterations(Fracture *f, int v) { f->numIterations = v; }
int HkdVoronoiFracture_GetNumSitesToGenerate(const Fracture *f) { return f->numSitesToGenerate; }
void HkdVoronoiFracture_SetNumSitesToGenerate(Fracture *f, int v) { f->numSitesToGenerate = v; }
int HkdVoronoiFracture_GetSeed(const Fracture *f) { return f->seed; }
void HkdVoronoiFracture_SetSeed(Fracture *f, int v) { f->seed = v; }
void HkdVoronoiFracture_SetGeometry(Fracture *f, hkObject *g) { fracture_setGeometry(f, g); }

Fracture *HkdRandomSplitFracture_Create(void) { return fracture_new(FRACTURE_RANDOM_SPLIT); }
Fracture *HkdRandomSplitFracture_ReCast(Fracture *f) { return f && f->kind == FRACTURE_RANDOM_SPLIT ? f : NULL; }
float HkdRandomSplitFracture_GetRandomRange(const Fracture *f) { return f->randomRange; }
void HkdRandomSplitFracture_SetRandomRange(Fracture *f, float v) { f->randomRange = v; }
typedef struct { float x, y, z, w; } Vector4;
Vector4 HkdRandomSplitFracture_GetSplitGeometryScale(const Fracture *f) { const float *s = f->splitGeometryScale; return (Vector4){ s[0], s[1], s[2], s[3] }; }
void HkdRandomSplitFracture_SetSplitGeometryScale(Fracture *f, Vector4 v) { memcpy(f->splitGeometryScale, &v, sizeof v); }
unsigned char HkdRandomSplitFracture_GetSplitLargestVolumesFirst(const Fracture *f) { return f->splitLargestVolumesFirst; }
void HkdRandomSplitFracture_SetSplitLargestVolumesFirst(Fracture *f, unsigned char v) { f->splitLargestVolumesFirst = v; }

/* Levels are numbered 1 to 4. */
static int level_ok(int level) { if (level >= 1 && level <= 4) return 1; hk_error("No split level %d", level); return 0; }
int HkdRandomSplitFracture_GetRandomSeed(const Fracture *f, int level) { return level_ok(level) ? f->randomSeed[level - 1] : 0; }
void HkdRandomSplitFracture_SetRandomSeed(Fracture *f, int level, int v) { if (level_ok(level)) f->randomSeed[level - 1] = v; }
int HkdRandomSplitFracture_GetNumObjectsOnLevel(const Fracture *f, int level) { return level_ok(level) ? f->numObjectsOnLevel[level - 1] : 0; }
void HkdRandomSplitFracture_SetNumObjectsOnLevel(Fracture *f, int level, int v) { if (level_ok(level)) f->numObjectsOnLevel[level - 1] = v; }
void HkdRandomSplitFracture_SetGeometry(Fracture *f, hkObject *g) { fracture_setGeometry(f, g); }

Fracture *HkdDecomposeFracture_Create(void) { return fracture_new(FRACTURE_DECOMPOSE); }
float HkdDecomposeFracture_GetClipZoneWidth(const Fracture *f) { return f->clipZoneWidth; }
void HkdDecomposeFracture_SetClipZoneWidth(Fracture *f, float v) { f->clipZoneWidth = v; }
float HkdDecomposeFracture_GetShiftToSmallerCrossSection(const Fracture *f) { return f->shiftToSmallerCrossSection; }
void HkdDecomposeFracture_SetShiftToSmallerCrossSection(Fracture *f, float v) { f->shiftToSmallerCrossSection = v; }
void HkdDecomposeFracture_SetGeometry(Fracture *f, hkObject *g) { fracture_setGeometry(f, g); }

/* ---- breakable shapes and bodies ---- */

typedef struct { hkObject h; hkObject *shape; } BreakableShape;
typedef struct { void (*beforeReplace)(void *e); void (*afterReplace)(void *e); void (*added)(void *body); void (*beforeOperation)(void *body); void (*afterOperation)(void *body); } BodyListener;
typedef struct BreakableBody BreakableBody;
typedef struct { hkObject h; BreakableBody *body; BreakableShape *shape; int isFracture; } BodyInfo;
struct BreakableBody { hkObject h; Body *rigidBody; BreakableShape *shape; BodyListener *listener; PtrArray connections; hkObject *fixedConnectivity; float transform[16]; };
typedef struct { hkObject h; hkObject *world; float distance; } Connection;
typedef struct { BreakableBody *body; Body *rigidBody; } ReplaceBodyEvent;

BreakableShape *hkdBreakableShape_new(hkObject *shape)
{
    BreakableShape *s = hk_new(sizeof *s, T_BREAKABLE_SHAPE);
    s->shape = hk_retain(shape);
    return s;
}

hkObject *hkpWorld_new(void) { return hk_new(sizeof(hkObject), T_WORLD); }
hkObject *hkdBreakableShapeFixedConnectivity_new(void) { return hk_new(sizeof(hkObject), T_FIXED_CONNECTIVITY); }
hkObject *hkdBreakableBodyFactory_new(void) { return hk_new(sizeof(hkObject), T_FACTORY); }

BodyInfo *Engine_NewBreakableBodyInfo(BreakableShape *shape, int isFracture)
{
    BodyInfo *info = hk_new(sizeof *info, T_BODY_INFO);
    info->shape = hk_retain(shape);
    info->isFracture = isFracture;
    return info;
}

BreakableBody *HkdBreakableBodyInfo_GetBody(const BodyInfo *info) { return info->body; }
unsigned char HkdBreakableBodyInfo_IsFracture(const BodyInfo *info) { return (unsigned char)info->isFracture; }

static BreakableBody *breakable_new(BreakableShape *shape, Body *rigidBody)
{
    BreakableBody *b = hk_new(sizeof *b, T_BREAKABLE_BODY);
    b->rigidBody = hk_retain(rigidBody);
    b->shape = hk_retain(shape);
    hkMatrix3_setIdentity(b->transform);
    b->transform[15] = 1.0f;
    return b;
}

int HkdBreakableBody_ConnectToWorld(BreakableBody *b, hkObject *world, float distance);

/* matrix: the body's transform, a row-vector matrix passed by value. */
typedef struct { float m[16]; } Matrix;

BreakableBody *HkdBreakableBody_Create(BreakableShape *shape, Body *rigidBody, hkObject *world, Matrix matrix)
{
    BreakableBody *b = breakable_new(shape, rigidBody);
    memcpy(b->transform, matrix.m, sizeof b->transform);
    if (world) HkdBreakableBody_ConnectToWorld(b, world, 0.0f);
    return b;
}

BreakableBody *HkdBreakableBody_Initialize(BodyInfo *info, Body *rigidBody)
{
    if (!info || !rigidBody) { hk_error("A breakable body needs a body info and a rigid body"); return NULL; }
    info->body = breakable_new(info->shape, rigidBody);
    return info->body;
}

BodyListener *HkdBreakableBody_InitListener(BreakableBody *b, void *beforeReplace, void *afterReplace, void *added, void *beforeOperation, void *afterOperation)
{
    free(b->listener);
    b->listener = hk_allocate(sizeof *b->listener);
    *b->listener = (BodyListener){ beforeReplace, afterReplace, added, beforeOperation, afterOperation };
    return b->listener;
}

/* Reports one of the listener's five events (0 before replace, 1 after replace, 2 added to the
 * world, 3 before and 4 after a controller operation); returns 0 when no listener is set. */
int Engine_BreakableBodyEvent(BreakableBody *b, int which)
{
    BodyListener *l = b->listener;
    if (!l) return 0;
    ReplaceBodyEvent replace = { b, b->rigidBody };
    void (*calls[5])(void *) = { l->beforeReplace, l->afterReplace, l->added, l->beforeOperation, l->afterOperation };
    calls[which](which < 2 ? (void *)&replace : (void *)b);
    return 1;
}

BreakableBody *Engine_ReplaceBodyEventBody(const ReplaceBodyEvent *e) { return e->body; }
BreakableShape *HkdBreakableBody_GetBreakableShape(const BreakableBody *b) { return b->shape; }

/* The rigid body takes the new shape's physics shape. */
void HkdBreakableBody_SetBreakableShape(BreakableBody *b, BreakableShape *shape)
{
    hk_setRef((hkObject **)&b->shape, &shape->h);
    hk_setRef(&b->rigidBody->shape, shape->shape);
}

void HkdBreakableBody_Clear(BreakableBody *b, BodyListener *listener)
{
    if (listener && listener == b->listener) { free(b->listener); b->listener = NULL; }
}

/* Connects the body to the world within distance; a connection needs a world and a distance of
 * at least 0. */
int HkdBreakableBody_ConnectToWorld(BreakableBody *b, hkObject *world, float distance)
{
    if (!world || distance < 0.0f) return 0;
    Connection *c = hk_new(sizeof *c, T_CONNECTION);
    c->world = hk_retain(world);
    c->distance = distance;
    arr_push(&b->connections, c);
    return 1;
}

int hkdBreakableBody_getNumConnections(const BreakableBody *b) { return b->connections.size; }
Connection *hkdBreakableBody_getConnection(const BreakableBody *b, int i) { return b->connections.data[i]; }

void HkdBreakableBody_RemoveConnection(BreakableBody *b, Connection *c)
{
    int i = arr_find(&b->connections, c);
    if (i < 0) { hk_error("The connection is not the body's"); return; }
    arr_removeAt(&b->connections, i);
    hk_release(c);
}

Body *HkdBreakableBody_GetRigidBody(const BreakableBody *b) { return b->rigidBody; }
void HkdBreakableBody_SetFixedConnectivity(BreakableBody *b, hkObject *connectivity) { hk_setRef(&b->fixedConnectivity, connectivity); }
hkObject *hkdBreakableBody_getFixedConnectivity(const BreakableBody *b) { return b->fixedConnectivity; }

/* ---- connectivity graph and integrity ---- */

typedef struct Edge { struct Edge *next; int node; int padding; float pivot[4]; } Edge; /* pivot: the edge infos */
typedef struct { float centerOfMass[4]; float min[3], max[3]; Edge *edges; } Node;
typedef struct { Node *leaf; int numNodes; int *nodes; } Branch;
typedef struct { hkObject h; int numNodes; Node *nodes; int numBranches; Branch *branches; } Graph;

static void graph_clear(Graph *g)
{
    for (int i = 0; i < g->numNodes; i++)
        for (Edge *e = g->nodes[i].edges, *next; e; e = next) { next = e->next; free(e); }
    for (int i = 0; i < g->numBranches; i++) free(g->branches[i].nodes);
    free(g->nodes);
    free(g->branches);
    g->numNodes = g->numBranches = 0;
    g->nodes = NULL;
    g->branches = NULL;
}

void *hkdConnectivityGraph_ctor(void *memory) { return hk_init(memory, T_GRAPH); }

/* A node's bounds and centre of mass, from the piece's points. */
static void node_set(Node *n, const hkObject *shape)
{
    float points[258][4];
    int count = 0;
    float radius = 0;
    if (shape->type == T_CONVEX_VERTICES) {
        const ConvexVerticesShape *c = (const ConvexVerticesShape *)shape;
        for (; count < c->count && count < 258; count++) memcpy(points[count], c->vertices[count], sizeof points[0]);
    } else if (shape->type == T_CYLINDER) {
        const CylinderShape *c = (const CylinderShape *)shape;
        memcpy(points[0], c->a, sizeof points[0]);
        memcpy(points[1], c->b, sizeof points[1]);
        count = 2;
        radius = c->radius;
    }
    centroid((const float (*)[4])points, count, n->centerOfMass);
    for (int k = 0; k < 3; k++) {
        n->min[k] = n->max[k] = n->centerOfMass[k];
        for (int i = 0; i < count; i++) {
            n->min[k] = fminf(n->min[k], points[i][k] - radius);
            n->max[k] = fmaxf(n->max[k], points[i][k] + radius);
        }
    }
}

static void graph_connect(Graph *g, int a, int b)
{
    Edge *e = hk_allocate(sizeof *e);
    e->node = b;
    for (int k = 0; k < 3; k++) e->pivot[k] = (g->nodes[a].centerOfMass[k] + g->nodes[b].centerOfMass[k]) / 2;
    e->next = g->nodes[a].edges;
    g->nodes[a].edges = e;
}

/* One node a piece of the body's breakable shape (each child of a list shape); pieces whose
 * bounds, grown by the tunneling factor, overlap are connected; connected pieces form a branch. */
int hkdConnectivityGraph_build(Graph *g, const BreakableBody *body, float tunnelingFactor)
{
    graph_clear(g);
    const hkObject *shape = body->shape ? body->shape->shape : NULL;
    if (!shape) return 0;
    const ListShape *list = shape->type == T_LIST ? (const ListShape *)shape : NULL;
    int count = list ? list->count : 1;
    g->nodes = hk_allocate((size_t)count * sizeof(Node));
    for (int i = 0; i < count; i++)
        if (!list || list->children[i]) node_set(&g->nodes[g->numNodes++], list ? list->children[i] : shape);
    for (int a = 0; a < g->numNodes; a++)
        for (int b = 0; b < g->numNodes; b++) {
            int overlap = a != b;
            for (int k = 0; k < 3 && overlap; k++)
                overlap = g->nodes[a].min[k] - tunnelingFactor <= g->nodes[b].max[k] + tunnelingFactor &&
                          g->nodes[b].min[k] - tunnelingFactor <= g->nodes[a].max[k] + tunnelingFactor;
            if (overlap) graph_connect(g, a, b);
        }
    int *branchOf = malloc((size_t)g->numNodes * sizeof(int)), *stack = malloc((size_t)g->numNodes * sizeof(int));
    for (int i = 0; i < g->numNodes; i++) branchOf[i] = -1;
    g->branches = hk_allocate((size_t)g->numNodes * sizeof(Branch));
    for (int start = 0; start < g->numNodes; start++) {
        if (branchOf[start] >= 0) continue;
        Branch *branch = &g->branches[g->numBranches];
        branch->leaf = &g->nodes[start];
        branch->nodes = malloc((size_t)g->numNodes * sizeof(int));
        int top = 0;
        stack[top++] = start;
        branchOf[start] = g->numBranches;
        while (top > 0) {
            int n = stack[--top];
            branch->nodes[branch->numNodes++] = n;
            for (Edge *e = g->nodes[n].edges; e; e = e->next)
                if (branchOf[e->node] < 0) { branchOf[e->node] = g->numBranches; stack[top++] = e->node; }
        }
        g->numBranches++;
    }
    free(branchOf);
    free(stack);
    return g->numNodes > 0;
}

Node *hkdConnectivityGraph_getBranchNode(const Graph *g, const Branch *b, int i) { return i >= 0 && i < b->numNodes ? &g->nodes[b->nodes[i]] : NULL; }
int hkdConnectivityGraph_getNumNodes(const Graph *g) { return g->numNodes; }
Node *hkdConnectivityGraph_getNode(const Graph *g, int i) { return &g->nodes[i]; }
Edge *hkdConnectivityGraph_getFirstEdge(const Graph *g, int node) { return g->nodes[node].edges; }
int hkdConnectivityGraph_getNumBranches(const Graph *g) { return g->numBranches; }
Branch *hkdConnectivityGraph_getBranch(const Graph *g, int i) { return &g->branches[i]; }
float *hkdConnectivityGraph_getEdgeInfos(Edge *e) { return e->pivot; }

typedef struct { float localAcceleration[4]; } AnalyzerConfig;
typedef struct { int type; int numNodes; int *nodes; Node *parent; } AnalyzerResults; /* parent: the branch data */
enum { BRANCH_NONE, BRANCH_BREAKING, BRANCH_HANGING };

AnalyzerConfig *hkdIntegrityAnalyzer_Config_ctor(AnalyzerConfig *c)
{
    hkVector4f_setComponents(c->localAcceleration, 0.0f, -9.81f, 0.0f, 0.0f);
    return c;
}

AnalyzerResults *hkdIntegrityAnalyzer_Results_ctor(AnalyzerResults *r) { memset(r, 0, sizeof *r); return r; }

void hkdIntegrityAnalyzer_Results_delete(AnalyzerResults *r, size_t size)
{
    if (r) free(r->nodes);
    hk_deallocate(r, size);
}

/* The first node's branch holds; the nodes of every other branch hang from nothing. */
void hkdIntegrityAnalyzer_analyze(const Graph *g, const AnalyzerConfig *c, AnalyzerResults *r)
{
    (void)c;
    free(r->nodes);
    memset(r, 0, sizeof *r);
    if (g->numNodes == 0) return;
    r->parent = g->branches[0].leaf;
    r->nodes = malloc((size_t)g->numNodes * sizeof(int));
    for (int b = 1; b < g->numBranches; b++)
        for (int i = 0; i < g->branches[b].numNodes; i++) r->nodes[r->numNodes++] = g->branches[b].nodes[i];
    r->type = r->numNodes > 0 ? BRANCH_HANGING : BRANCH_NONE;
}

/* The hanging node at fracturePosition (0 to 1) along the results' list, or -1 for none. */
int hkdIntegrityAnalyzer_selectNode(const AnalyzerResults *r, float fracturePosition)
{
    if (r->numNodes == 0) return -1;
    int i = (int)(fracturePosition * (float)r->numNodes);
    return r->nodes[i < 0 ? 0 : i >= r->numNodes ? r->numNodes - 1 : i];
}

Node **hkdIntegrityAnalyzer_Results_getBranchData(AnalyzerResults *r) { return &r->parent; }

/* ---- destruction data and body factory ---- */

typedef struct { PtrArray shapes; } DestructionData;

DestructionData *Engine_NewDestructionData(BreakableShape **shapes, int count)
{
    DestructionData *d = hk_allocate(sizeof *d);
    for (int i = 0; i < count; i++) arr_push(&d->shapes, hk_retain(shapes[i]));
    return d;
}

void hkdAssetProcessingUtil_DestructionData_delete(DestructionData *d, unsigned flags)
{
    for (int i = 0; i < d->shapes.size; i++) hk_release(d->shapes.data[i]);
    free(d->shapes.data);
    d->shapes = (PtrArray){ 0 };
    if (flags & 1) free(d);
}

typedef struct { float parentTransform[16]; } CreateBodyInput;

CreateBodyInput *hkdBreakableBodyFactory_CreateBodyInput_ctor(CreateBodyInput *input)
{
    static const float identity[4] = { 0, 0, 0, 1 }, origin[3] = { 0, 0, 0 };
    transform_set(input->parentTransform, identity, origin);
    return input;
}

void Engine_SetParentTransform(CreateBodyInput *input, const float *rotation, const float *translation)
{
    transform_set(input->parentTransform, rotation, translation);
}

typedef struct { float position[4]; float orientation[4]; float linearVelocity[4]; float angularVelocity[4]; } KeyFrameInfo;
KeyFrameInfo *hkpKeyFrameUtility_KeyFrameInfo_ctor(KeyFrameInfo *k) { memset(k, 0, sizeof *k); k->orientation[3] = 1.0f; return k; }
typedef struct { float linearPositionFactor[4]; float angularPositionFactor[4]; float linearVelocityFactor[4]; float angularVelocityFactor[4]; float maxLinearAcceleration, maxAngularAcceleration, maxAllowedDistance; } AccelerationInfo;

AccelerationInfo *hkpKeyFrameUtility_AccelerationInfo_ctor(AccelerationInfo *a)
{
    for (int k = 0; k < 4; k++) a->linearPositionFactor[k] = a->angularPositionFactor[k] = a->linearVelocityFactor[k] = a->angularVelocityFactor[k] = 1.0f;
    a->maxLinearAcceleration = a->maxAngularAcceleration = a->maxAllowedDistance = 1e9f;
    return a;
}

/* ---- freeing ---- */

static void hk_destroy(hkObject *o)
{
    switch (o->type) {
    case T_LIST: {
        ListShape *l = (ListShape *)o;
        for (int i = 0; i < l->count; i++) hk_release(l->children[i]);
        free(l->children);
        break;
    }
    case T_BV: hk_release(((BvShape *)o)->boundingVolume); hk_release(((BvShape *)o)->child); break;
    case T_CONVEX_VERTICES: free(((ConvexVerticesShape *)o)->vertices); break;
    case T_BV_COMPRESSED_MESH: {
        BvCompressedMeshShape *m = (BvCompressedMeshShape *)o;
        for (int i = 0; i < m->numPieces; i++) hk_release(m->pieces[i]);
        free(m->pieces);
        free(m->transforms);
        free(m->triangles);
        break;
    }
    case T_SIMPLE_MESH: free(((SimpleMeshShape *)o)->vertices); free(((SimpleMeshShape *)o)->triangles); free(((SimpleMeshShape *)o)->materials); break;
    case T_PHANTOM: {
        PhantomShape *p = (PhantomShape *)o;
        p->destroyed(p);
        free(p->inside->data);
        free(p->inside);
        break;
    }
    case T_RIGID_BODY: {
        Body *b = (Body *)o;
        free(b->name);
        hk_release(b->shape);
        free(b->contactListeners.data);
        free(b->activationListeners.data);
        break;
    }
    case T_TRIGGER_VOLUME: {
        TriggerVolume *tv = (TriggerVolume *)o;
        for (int i = 0; i < tv->inside.size; i++) hk_release(tv->inside.data[i]);
        hk_release(tv->body);
        free(tv->inside.data);
        free(tv->overlapping.data);
        free(tv->pending.data);
        free(tv->pendingFlags.data);
        break;
    }
    case T_LINEAR_CLEARANCE: hk_release(((LinearClearanceData *)o)->motor); break;
    case T_CONSTRAINT: hk_release(((ConstraintInstance *)o)->data); break;
    case T_BREAK_OFF_UTIL: hkpBreakOffPartsListener_destroy((BreakOffUtil *)o); break;
    case T_FRACTURE: hk_release(((Fracture *)o)->geometry); break;
    case T_BREAKABLE_SHAPE: hk_release(((BreakableShape *)o)->shape); break;
    case T_BODY_INFO: hk_release(((BodyInfo *)o)->shape); break;
    case T_BREAKABLE_BODY: {
        BreakableBody *b = (BreakableBody *)o;
        for (int i = 0; i < b->connections.size; i++) hk_release(b->connections.data[i]);
        free(b->connections.data);
        hk_release(b->rigidBody);
        hk_release(b->shape);
        hk_release(b->fixedConnectivity);
        free(b->listener);
        break;
    }
    case T_CONNECTION: hk_release(((Connection *)o)->world); break;
    case T_GRAPH: graph_clear((Graph *)o); break;
    default: break;
    }
    free(o);
}
