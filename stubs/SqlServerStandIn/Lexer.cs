// Stand-in for SQL Server: T-SQL tokens, as far as the rewriting to SQLite needs them.
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Kind: w word (keyword, name, @var, #temp), q quoted name, s string, n number, p punctuation.</summary>
    public class Tok
    {
        public char Kind;
        public string Text;
        public Tok(char kind, string text) { Kind = kind; Text = text; }
        public string Up { get { return Kind == 'w' ? Text.ToUpperInvariant() : Kind == 'p' ? Text : "\0"; } }
        public bool Is(string s) { return (Kind == 'w' || Kind == 'p') && string.Equals(Text, s, System.StringComparison.OrdinalIgnoreCase); }
        public bool IsName { get { return Kind == 'q' || (Kind == 'w' && Text[0] != '@'); } }
        public override string ToString()
        {
            switch (Kind)
            {
                case 'q': return "\"" + Text.Replace("\"", "\"\"") + "\"";
                case 's': return "'" + Text.Replace("'", "''") + "'";
                default: return Text;
            }
        }

        public static string Join(List<Tok> toks, int from = 0, int to = -1)
        {
            var sb = new StringBuilder();
            if (to < 0) to = toks.Count;
            for (int i = from; i < to; i++)
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(toks[i].ToString());
            }
            return sb.ToString();
        }
    }

    public static class Lexer
    {
        public static List<Tok> Tokens(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int e = s.IndexOf("*/", i + 2);
                    i = e < 0 ? n : e + 2;
                    continue;
                }
                // An N'...' literal becomes a plain 's' token, so nothing is kept of the N prefix
                // that makes SQL Server type the literal nvarchar rather than varchar.
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    var sb = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (s[i] == close)
                        {
                            if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(c == '\'' ? 's' : 'q', sb.ToString()));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                    {
                        i += 2;
                        while (i < n && char.IsLetterOrDigit(s[i])) i++;
                        string hex = s.Substring(st + 2, i - st - 2);
                        r.Add(new Tok('w', "X'" + (hex.Length % 2 == 1 ? "0" : "") + hex + "'"));
                        continue;
                    }
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(s[i])) i++;
                    }
                    r.Add(new Tok('n', s.Substring(st, i - st)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '@' || c == '#' || c == '$')
                {
                    int st = i;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    string w = s.Substring(st, i - st);
                    r.Add(w[0] == '#' ? new Tok('q', w) : new Tok('w', w));
                    continue;
                }
                if (i + 1 < n)
                {
                    string two = s.Substring(i, 2);
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||" || two == "+=" || two == "-=")
                    {
                        r.Add(new Tok('p', two));
                        i += 2;
                        continue;
                    }
                }
                // T-SQL also takes a comparison whose two characters stand apart ("< =").
                if (c == '<' || c == '>' || c == '!')
                {
                    int j = i + 1;
                    while (j < n && (s[j] == ' ' || s[j] == '\t')) j++;
                    if (j > i + 1 && j < n && s[j] == '=')
                    {
                        r.Add(new Tok('p', c + "="));
                        i = j + 1;
                        continue;
                    }
                }
                r.Add(new Tok('p', c.ToString()));
                i++;
            }
            return r;
        }
    }
}
