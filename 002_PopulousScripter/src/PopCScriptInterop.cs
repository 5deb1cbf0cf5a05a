using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;

namespace Populous_Scripter
{
    /// <summary>
    /// Managed wrappers over Populous C Script.dll. Structs passed by ref are marshalled in
    /// declaration order, so their fields must mirror the native layout exactly.
    /// </summary>
    public static class PopCScriptInterop
    {
        public enum Var_Type
        {
            Constant = 0,
            User,
            Internal,
        }

        public enum InterpType
        {
            I_VOID = 0,
            I_INT = 1,
            I_INTANY = 2,
            I_BOOL = 3,
            I_CONST = 4,
            I_STATE = 5,
            I_SPELL = 6,
            I_SPELLANY = 7,
            I_BUILDING = 8,
            I_BUILDINGANY = 9,
            I_PERSON = 10,
            I_PERSONANY = 11,
            I_ATTACKTARGET = 12,
            I_ATTACKMETHOD = 13,
            I_GUARDTYPE = 14,
            I_SHOTTYPE = 15,
            I_VEHICLETYPE = 16,
            I_TEAM = 17,
            I_TEAMANY = 18,
            I_VAR = 19,
        }


        #region InteropStructFunctions

        // The number of 'do' functions defined in Populous C Script.dll.
        [DllImport("Populous C Script.dll", EntryPoint = "numFUNCTIONS_DO", CharSet = CharSet.Ansi)]
        public static extern int numFunctionsDo();

        // Copies the 'do' function definition at the given index.
        [DllImport("Populous C Script.dll", EntryPoint = "GetFunctionsDo", CharSet = CharSet.Ansi)]
        public static extern int GetFunctionDo(int index, ref FunctionDef output);

        // Retrives a single function definition by its code.
        // NOTE: This function currently has no use as it was left behind and replaced with a BIGARRAY of item types.
        [DllImport("Populous C Script.dll", EntryPoint = "GetFuncDefByCode", CharSet = CharSet.Ansi)]
        [Obsolete("This function has no real use anymore.")]
        public static extern int GetFunctionDef(ushort code, ref FunctionDef output);

        // Number of 'void' type functions defined in DLL.
        [DllImport("Populous C Script.dll", EntryPoint = "numFUNCTIONS_VOID", CharSet = CharSet.Ansi)]
        public static extern int numFunctionsVoid();

        // Copies the 'void' type function definition at the given index.
        [DllImport("Populous C Script.dll", EntryPoint = "GetFunctionsVoid", CharSet = CharSet.Ansi)]
        public static extern int GetFunctionVoid(int index, ref FunctionDef output);

        // Number of 'special' functions defined in Populous C Script.
        [DllImport("Populous C Script.dll", EntryPoint = "numFUNCTIONS_SPECIAL", CharSet = CharSet.Ansi)]
        public static extern int numFunctionsSpecial();

        // Copies the 'special' function definition at the given index.
        [DllImport("Populous C Script.dll", EntryPoint = "GetFunctionsSpecial", CharSet = CharSet.Ansi)]
        public static extern int GetFunctionSpecial(int index, ref FunctionDef output);

        // Returns a char*  containing all symbols by custom 'delim'.
        // NOTE: This function has no use anymore but needed to be left behind for old content.
        [DllImport("Populous C Script.dll", EntryPoint = "GetSymbolsListDelim", CharSet = CharSet.Ansi)]
        [Obsolete("Use BIGARRAY_Copy and GetSymbolState functions and their relative support functions instead.")]
        private static extern unsafe sbyte* InternalGetSymbols([MarshalAs(UnmanagedType.LPStr)]string delim);

        // Returns the symbol token list used for syntax highlighting.
        [DllImport("Populous C Script.dll", EntryPoint = "TokenArray", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe sbyte* TokenArray();

        // Number of total symbol items (functions and symbols combined).
        [DllImport("Populous C Script.dll", EntryPoint = "BIGARRAY_Count", CharSet = CharSet.Ansi)]
        public static extern int BIGARRAY_Count();

        // Initialise the symbol array.
        [DllImport("Populous C Script.dll", EntryPoint = "BIGARRAY_SYMBOLS_Init", CharSet = CharSet.Ansi)]
        public static extern int BIGARRAY_Init();

        // Clean up the symbol array.
        [DllImport("Populous C Script.dll", EntryPoint = "BIGARRAY_SYMBOLS_Cleanup", CharSet = CharSet.Ansi)]
        public static extern int BIGARRAY_Cleanup();

        // Copy the item with the selected index, working just like an array.
        [DllImport("Populous C Script.dll", EntryPoint = "BIGARRAY_Copy_Item", CharSet = CharSet.Ansi)]
        public static extern int BIGARRAY_Copy(int index, ref SymbolDef output);

        // Number of pseudo functions (these are treated as symbols) defined in Populous C Script.
        [DllImport("Populous C Script.dll", EntryPoint = "numSymbols_STATES", CharSet = CharSet.Ansi)]
        public static extern int numSymbolsStates();

        // Copy the pseudo function (treated as symbols) with the specified index.
        [DllImport("Populous C Script.dll", EntryPoint = "GetSymbol_State", CharSet = CharSet.Ansi)]
        public static extern int GetSymbolState(int index, ref PseudoFunction symbol);

        #endregion

        // Returns all symbols, split by the first character of 'delim'.
        [Obsolete("Use BIGARRAY_Copy and GetSymbolState functions and their relative support functions instead.")]
        public static unsafe string[] GetSymbols(string delim)
        {
            // Only delim[0] separates entries, and an empty or null delim throws before splitting.
            // Consecutive delimiters yield no empty strings.
            string output = new string(InternalGetSymbols(delim));
            return output.Split(new char[] { delim[0] }, StringSplitOptions.RemoveEmptyEntries);
        }

        // Copy the array of syntax highlighting tokens.
        public static unsafe string[] Tokens()
        {
            // The native buffer is read as null-terminated ANSI text and split on '|'. Empty
            // tokens are dropped, so "a||b" gives two tokens.
            string output = new string(TokenArray());
            return output.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        }


        /// <summary>
        /// Several names share a value: InternalGameVars01/02/03 are all 3 and Identifiers01/02 are
        /// both 5. Comparing against any alias matches the others, and ToString() on such a value
        /// may print any of its names.
        /// </summary>
        public enum SymbolType
        {
            Var = 0,
            Function = 1,
            State = 2,
            InternalGameVars01 = 3,
            Attribute = 4,
            InternalGameVars02 = 3,
            Identifiers01 = 5,
            InternalGameVars03 = 3,
            Identifiers02 = 5,
        }


        /// <summary>
        /// Common view over the marshalled structs so they can share one DefinitionCollection.
        /// GetUShrt returns the native code.
        /// </summary>
        public interface IDefinition
        {
            SymbolType DefType();
            UInt16 GetUShrt();
        }


        /// <summary>
        /// Entries added through these methods are always IDefinition, which the indexer's cast
        /// relies on.
        /// </summary>
        public class DefinitionCollection : CollectionBase
        {
            public void Add(IDefinition obj)
            {
                List.Add(obj);
            }

            /// <summary>
            /// A bare name becomes a SymbolDef with Code 0, which DefType places in the 0–14 range
            /// as InternalGameVars01.
            /// </summary>
            public void Add(string symbol)
            {
                SymbolDef def = new SymbolDef();
                def.szName = symbol;
                List.Add(def);
            }

            /// <summary>
            /// A null array throws, and duplicate names are kept.
            /// </summary>
            public void AddRange(string[] symbols)
            {
                foreach (String item in symbols)
                {
                    this.Add(item);
                }
            }

            public IDefinition this[int index]
            {
                get { return (IDefinition)List[index]; }
            }
        }

        /// <summary>
        /// The native function definition is copied into this struct, so field order, the alignment
        /// int and the trailing pointer keep the offsets in step. pFunc is pointer-sized, so the
        /// struct is larger in a 64-bit process.
        /// </summary>
        public struct FunctionDef : IDefinition
        {
            /// <summary>
            /// Fixed-size inline buffer; SizeConst must equal the native array length or every
            /// later field shifts.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string szName;

            /// <summary>
            /// NOTE: This value is not used. Please do not remove this as it is just used for alignment.
            /// </summary>
            private int Unused_ReturnType;

            public ushort code;

            /// <summary>
            /// Exactly twenty int slots must stay here, in order, to keep bHasEndCodeLine and the
            /// fields after it at their native offsets.
            /// </summary>
            public int numParams;
            public int Param00;
            public int Param01;
            public int Param02;
            public int Param03;
            public int Param04;
            public int Param05;
            public int Param06;
            public int Param07;
            public int Param08;
            public int Param09;
            public int Param10;
            public int Param11;
            public int Param12;
            public int Param13;
            public int Param14;
            public int Param15;
            public int Param16;
            public int Param17;
            public int Param18;
            public int Param19;

            public int bHasEndCodeLine;
            public int bSpecialCompile;

            /// <summary>
            /// NOTE: Not used for this program.
            /// </summary>
            unsafe private IntPtr pFunc;

            /// <summary>
            /// Parameter slot index, Param00 to Param19.
            /// </summary>
            public int this[int index]
            {
                get
                {
                    switch (index)
                    {
                        case 0: return Param00; case 1: return Param01; case 2: return Param02; case 3: return Param03;
                        case 4: return Param04; case 5: return Param05; case 6: return Param06; case 7: return Param07;
                        case 8: return Param08; case 9: return Param09; case 10: return Param10; case 11: return Param11;
                        case 12: return Param12; case 13: return Param13; case 14: return Param14; case 15: return Param15;
                        case 16: return Param16; case 17: return Param17; case 18: return Param18; case 19: return Param19;
                        default: throw new IndexOutOfRangeException();
                    }
                }
            }

            public SymbolType DefType() { return SymbolType.Function; }
            public override string ToString()
            {
                return this.szName;
            }
            public ushort GetUShrt()
            {
                return this.code;
            }
        }

        public struct SymbolDef : IDefinition
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string szName;
            public ushort Code;

            public SymbolType DefType()
            {
                // Game variables are 0–14, 1048–1183 and 1226–1242, attributes 1000–1047, and
                // identifiers 1184–1225 and 1243–1246. Anything else, e.g. 500 or 2000, falls
                // through to Var.
                if (Code >= 0 && Code <= 14)
                    return SymbolType.InternalGameVars01;
                else if (Code >= 1000 && Code <= 1047)
                    return SymbolType.Attribute;
                else if (Code >= 1048 && Code <= 1183)
                    return SymbolType.InternalGameVars01;
                else if (Code >= 1184 && Code <= 1225)
                    return SymbolType.Identifiers01;
                else if (Code >= 1226 && Code <= 1242)
                    return SymbolType.InternalGameVars01;
                else if (Code >= 1243 && Code <= 1246)
                    return SymbolType.Identifiers01;

                return SymbolType.Var;
            }
            public override string ToString()
            {
                return this.szName;
            }
            public ushort GetUShrt()
            {
                return this.Code;
            }
        }

        public struct PseudoFunction : IDefinition
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string szName;
            public ushort Code;

            public SymbolType DefType()
            {
                // Only codes 1028–1051 count as states, e.g. 1030 gives State and 1052 gives Var.
                if (Code >= 1028 && Code <= 1051)
                    return SymbolType.State;
                return SymbolType.Var;
            }
            public override string ToString()
            {
                return this.szName;
            }
            public ushort GetUShrt()
            {
                return this.Code;
            }
        }
    }
}
