// Stands in for xLua's code generator: into each partial class XLua.CSObjectWrap.<T>Wrap it writes
// _m_<Name>_xlua_st_ for <T>'s public static methods and __CreateInstance, in the pattern of the getters
// in WJUtilsWrap.FieldsAndEvents.cs, skipping members the class already holds.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

namespace XLuaGenerator
{
    [Generator(LanguageNames.CSharp)]
    public sealed class WrapGenerator : IIncrementalGenerator
    {
        const string Ns = "XLua.CSObjectWrap";
        const string I2 = "                ", I3 = "                    ";

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var names = context.SyntaxProvider.CreateSyntaxProvider(
                (node, _) => node is ClassDeclarationSyntax c && c.Identifier.ValueText.EndsWith("Wrap")
                    && c.Modifiers.Any(SyntaxKind.PartialKeyword),
                (ctx, _) => ctx.SemanticModel.GetDeclaredSymbol(ctx.Node) is INamedTypeSymbol s && s.ContainingType == null
                    && s.ContainingNamespace.ToDisplayString() == Ns ? s.Name : null)
                .Where(n => n != null).Collect();
            context.RegisterSourceOutput(names.Combine(context.CompilationProvider), (spc, pair) =>
            {
                foreach (var name in pair.Left.Distinct())
                {
                    var wrap = pair.Right.GetTypeByMetadataName(Ns + "." + name);
                    // The wrap name without Wrap is looked up as a metadata name, so only a type
                    // in the global namespace resolves, whereas xLua's wrap names join namespace
                    // and type name, as in UnityEngineGameObjectWrap.
                    var target = pair.Right.GetTypeByMetadataName(name.Substring(0, name.Length - 4));
                    if (wrap != null && target != null)
                        spc.AddSource(name + ".g.cs", Emit(wrap, target));
                }
            });
        }

        static string Emit(INamedTypeSymbol wrap, INamedTypeSymbol t)
        {
            var have = new HashSet<string>(wrap.MemberNames);
            string tn = t.ToDisplayString();
            var sb = new StringBuilder();
            sb.Append("using System;\nusing XLua;\nusing LuaAPI = XLua.LuaDLL.Lua;\nusing RealStatePtr = System.IntPtr;\n\n")
              .Append("namespace XLua.CSObjectWrap\n{\n    public partial class ").Append(wrap.Name).Append("\n    {\n");
            bool first = true;
            // Only public static, non-generic methods get wrappers here, whereas xLua's generator
            // also wraps instance methods and registers them on the object metatable.
            foreach (var g in t.GetMembers().OfType<IMethodSymbol>().Where(Usable).GroupBy(m => m.Name))
            {
                string fn = "_m_" + g.Key + "_xlua_st_";
                if (have.Contains(fn)) continue;
                Head(sb, ref first, "private static int " + fn);
                sb.Append(I2).Append("int __gen_param_count = LuaAPI.lua_gettop(L);\n");
                // Overloads are told apart only by how many arguments arrive, and the first whose
                // count fits wins, fewest inputs first, whereas xLua's generated code also checks
                // each argument's type before picking one.
                foreach (var m in g.OrderBy(m => m.Parameters.Count(p => p.RefKind != RefKind.Out)))
                    Overload(sb, tn, m);
                Tail(sb, "__gen_e", tn + "." + g.Key);
            }
            if (!have.Contains("__CreateInstance"))
            {
                Head(sb, ref first, "static int __CreateInstance");
                // Only a parameterless constructor is emitted, taken when the class table is the
                // sole argument, whereas xLua's generator wraps every public constructor and picks
                // one by the arguments given.
                sb.Append(I2).Append("if(LuaAPI.lua_gettop(L) == 1)\n").Append(I2).Append("{\n")
                  .Append(I3).Append(tn).Append(" gen_ret = new ").Append(tn).Append("();\n")
                  .Append(I3).Append("translator.Push(L, gen_ret);\n")
                  .Append(I3).Append("return 1;\n").Append(I2).Append("}\n");
                Tail(sb, "gen_e", tn + " constructor");
            }
            return sb.Append("    }\n}\n").ToString();
        }

        // Pointer and ref struct types cannot pass through object, so such methods get no wrapper.
        static bool Usable(IMethodSymbol m) =>
            m.IsStatic && m.DeclaredAccessibility == Accessibility.Public && m.MethodKind == MethodKind.Ordinary
            && !m.IsGenericMethod && m.Parameters.Select(p => p.Type).Concat(new[] { m.ReturnType })
                .All(t => !t.IsRefLikeType && t.TypeKind != TypeKind.Pointer && t.TypeKind != TypeKind.FunctionPointer);

        static void Head(StringBuilder sb, ref bool first, string sig)
        {
            if (!first) sb.Append('\n');
            first = false;
            sb.Append("        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]\n        ").Append(sig)
              .Append("(RealStatePtr L)\n        {\n            try {\n")
              .Append(I2).Append("ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);\n");
        }

        static void Tail(StringBuilder sb, string e, string what)
        {
            sb.Append("            } catch(System.Exception ").Append(e).Append(") {\n")
              .Append(I2).Append("return LuaAPI.luaL_error(L, \"c# exception:\" + ").Append(e).Append(");\n")
              .Append("            }\n            return LuaAPI.luaL_error(L, \"invalid arguments to ").Append(what)
              .Append("!\");\n        }\n");
        }

        static void Overload(StringBuilder sb, string tn, IMethodSymbol m)
        {
            var body = new StringBuilder();
            var args = new List<string>();
            var back = new List<IParameterSymbol>();
            int i = 0, required = 0;
            bool open = false;
            foreach (var p in m.Parameters)
            {
                string n = Fq(p.Type), v = "_" + p.Name;
                body.Append(I3).Append(n).Append(' ').Append(v);
                if (p.RefKind == RefKind.Out)
                {
                    body.Append(";\n");
                    args.Add("out " + v);
                    back.Add(p);
                    continue;
                }
                i++;
                string read;
                if (p.IsParams && p.Type is IArrayTypeSymbol a)
                {
                    read = "translator.GetParams<" + Fq(a.ElementType) + ">(L, " + i + ")";
                    open = true;
                }
                else
                {
                    read = Read(p.Type, i);
                    if (p.HasExplicitDefaultValue) read = "__gen_param_count >= " + i + " ? " + read + " : " + Literal(p);
                    else required++;
                }
                body.Append(" = ").Append(read).Append(";\n");
                if (p.RefKind == RefKind.Ref) { args.Add("ref " + v); back.Add(p); }
                else args.Add(v);
            }
            string call = tn + "." + m.Name + (args.Count == 0 ? "()" : "( " + string.Join(", ", args) + " )");
            int pushed = back.Count;
            if (m.ReturnsVoid) body.Append(I3).Append(call).Append(";\n");
            else
            {
                body.Append(I3).Append(Fq(m.ReturnType)).Append(" gen_ret = ").Append(call).Append(";\n")
                    .Append(I3).Append(Push(m.ReturnType, "gen_ret")).Append('\n');
                pushed++;
            }
            foreach (var p in back) body.Append(I3).Append(Push(p.Type, "_" + p.Name)).Append('\n');
            body.Append(I3).Append("return ").Append(pushed).Append(";\n");
            sb.Append(I2).Append("if (__gen_param_count >= ").Append(required);
            if (!open) sb.Append(" && __gen_param_count <= ").Append(i);
            sb.Append(")\n").Append(I2).Append("{\n").Append(body).Append(I2).Append("}\n");
        }

        static string Fq(ITypeSymbol t) => t.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat);

        static string Read(ITypeSymbol t, int i)
        {
            string a = "(L, " + i + ")", n = Fq(t);
            switch (t.SpecialType)
            {
                case SpecialType.System_String: return "LuaAPI.lua_tostring" + a;
                case SpecialType.System_Boolean: return "LuaAPI.lua_toboolean" + a;
                case SpecialType.System_Int32: return "LuaAPI.xlua_tointeger" + a;
                case SpecialType.System_Int64: return "LuaAPI.lua_toint64" + a;
            }
            if (t.SpecialType >= SpecialType.System_Char && t.SpecialType <= SpecialType.System_Double)
                return "(" + n + ")LuaAPI.lua_tonumber" + a;
            if (t.TypeKind == TypeKind.Enum) return "(" + n + ")LuaAPI.xlua_tointeger" + a;
            if (t.TypeKind == TypeKind.Delegate) return "translator.GetDelegate<" + n + ">" + a;
            return "(" + n + ")translator.GetObject(L, " + i + ", typeof(" + n + "))";
        }

        static string Push(ITypeSymbol t, string v)
        {
            var k = t.SpecialType;
            return (k == SpecialType.System_Boolean ? "LuaAPI.lua_pushboolean(L, "
                : k == SpecialType.System_String ? "LuaAPI.lua_pushstring(L, "
                : k >= SpecialType.System_SByte && k <= SpecialType.System_Int32 ? "LuaAPI.xlua_pushinteger(L, "
                : k >= SpecialType.System_UInt32 && k <= SpecialType.System_UInt64 ? "LuaAPI.lua_pushint64(L, (long)"
                : k == SpecialType.System_Single || k == SpecialType.System_Double ? "LuaAPI.lua_pushnumber(L, "
                : "translator.Push(L, ") + v + ");";
        }

        static string Literal(IParameterSymbol p)
        {
            object v = p.ExplicitDefaultValue;
            if (v == null) return p.Type.IsReferenceType ? "null" : "default(" + Fq(p.Type) + ")";
            return "(" + Fq(p.Type) + ")(" + SymbolDisplay.FormatPrimitive(v, true, false) + ")";
        }
    }
}
