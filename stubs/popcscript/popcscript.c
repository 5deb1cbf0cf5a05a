/*
 * Stand-in for the native script library "Populous C Script.dll", which cannot be had here.
 * It exports what the scripter's DllImports name, with structs laid out as PopCScriptInterop
 * declares them. Its tables are a handful of invented functions, symbols and states, not the
 * real script language; it copies them out by index, counts them, joins their names, and gives
 * the symbol array only between BIGARRAY_SYMBOLS_Init and BIGARRAY_SYMBOLS_Cleanup.
 */
#include <stdlib.h>
#include <string.h>

/* Parameter types, as PopCScriptInterop.InterpType numbers them. */
enum { I_VOID, I_INT, I_INTANY, I_BOOL, I_CONST, I_STATE, I_SPELL, I_SPELLANY, I_BUILDING,
	I_BUILDINGANY, I_PERSON, I_PERSONANY, I_ATTACKTARGET, I_ATTACKMETHOD, I_GUARDTYPE,
	I_SHOTTYPE, I_VEHICLETYPE, I_TEAM, I_TEAMANY, I_VAR };

typedef struct {
	char szName[50];
	int returnType;
	unsigned short code;
	int numParams;
	int params[20];
	int bHasEndCodeLine;
	int bSpecialCompile;
	void *pFunc;
} FunctionDef;

typedef struct {
	char szName[50];
	unsigned short code;
} SymbolDef;

static const FunctionDef functions_do[] = {
	{ "DoBuild", 0, 1, 2, { I_BUILDING, I_INT } },
	{ "DoGather", 0, 2, 2, { I_PERSON, I_INTANY } },
	{ "DoSignal", 0, 3, 1, { I_TEAM } },
};
static const FunctionDef functions_special[] = {
	{ "Loop", 0, 20, 1, { I_INT }, 1, 1 },
	{ "Branch", 0, 21, 1, { I_BOOL }, 1, 1 },
};
static const FunctionDef functions_void[] = {
	{ "Pause", 0, 40, 0 },
	{ "Note", 0, 41, 1, { I_VAR } },
};
/* Codes chosen inside the ranges that SymbolDef.DefType and PseudoFunction.DefType read. */
static const SymbolDef symbols[] = {
	{ "gv_Stock", 3 },
	{ "gv_Clock", 1050 },
	{ "at_Speed", 1001 },
	{ "id_Red", 1190 },
	{ "id_Blue", 1244 },
	{ "uv_Count", 500 },
};
static const SymbolDef states[] = {
	{ "st_Alert", 1030 },
	{ "st_Calm", 1031 },
};

#define COUNT(a) ((int)(sizeof a / sizeof a[0]))

static int copy_function(const FunctionDef *table, int count, int index, FunctionDef *out)
{
	if (index < 0 || index >= count || !out)
		return 0;
	*out = table[index];
	return 1;
}

int numFUNCTIONS_DO(void) { return COUNT(functions_do); }
int numFUNCTIONS_SPECIAL(void) { return COUNT(functions_special); }
int numFUNCTIONS_VOID(void) { return COUNT(functions_void); }
int GetFunctionsDo(int i, FunctionDef *out) { return copy_function(functions_do, COUNT(functions_do), i, out); }
int GetFunctionsSpecial(int i, FunctionDef *out) { return copy_function(functions_special, COUNT(functions_special), i, out); }
int GetFunctionsVoid(int i, FunctionDef *out) { return copy_function(functions_void, COUNT(functions_void), i, out); }

int GetFuncDefByCode(unsigned short code, FunctionDef *out)
{
	const FunctionDef *tables[] = { functions_do, functions_special, functions_void };
	int counts[] = { COUNT(functions_do), COUNT(functions_special), COUNT(functions_void) };
	for (int t = 0; t < 3; t++)
		for (int i = 0; i < counts[t]; i++)
			if (tables[t][i].code == code)
				return copy_function(tables[t], counts[t], i, out);
	return 0;
}

static SymbolDef *big_array;

int BIGARRAY_SYMBOLS_Init(void)
{
	if (!big_array) {
		big_array = malloc(sizeof symbols);
		memcpy(big_array, symbols, sizeof symbols);
	}
	return 1;
}

int BIGARRAY_SYMBOLS_Cleanup(void)
{
	free(big_array);
	big_array = NULL;
	return 1;
}

int BIGARRAY_Count(void) { return big_array ? COUNT(symbols) : 0; }

int BIGARRAY_Copy_Item(int index, SymbolDef *out)
{
	if (!big_array || index < 0 || index >= COUNT(symbols) || !out)
		return 0;
	*out = big_array[index];
	return 1;
}

int numSymbols_STATES(void) { return COUNT(states); }

int GetSymbol_State(int index, SymbolDef *out)
{
	if (index < 0 || index >= COUNT(states) || !out)
		return 0;
	*out = states[index];
	return 1;
}

static char joined[4096];

static void join(const char *name, const char *delim)
{
	if (joined[0])
		strcat(joined, delim);
	strcat(joined, name);
}

/* The symbols and states, joined by the first character of delim. */
char *GetSymbolsListDelim(const char *delim)
{
	char sep[2] = { delim && delim[0] ? delim[0] : '|', 0 };
	joined[0] = 0;
	for (int i = 0; i < COUNT(symbols); i++)
		join(symbols[i].szName, sep);
	for (int i = 0; i < COUNT(states); i++)
		join(states[i].szName, sep);
	return joined;
}

/* Every function, symbol and state name, joined by '|'. */
char *TokenArray(void)
{
	const FunctionDef *tables[] = { functions_do, functions_special, functions_void };
	int counts[] = { COUNT(functions_do), COUNT(functions_special), COUNT(functions_void) };
	GetSymbolsListDelim("|");
	for (int t = 0; t < 3; t++)
		for (int i = 0; i < counts[t]; i++)
			join(tables[t][i].szName, "|");
	return joined;
}

/* Version 1.2.3.4, read byte by byte from the lowest: 4, 3, 2, 1. */
int GetDllVersion(void) { return 0x01020304; }
