/*
 * Checks an arithmetic formula made of space-separated tokens, and rewrites it with NULL guards
 * around its variables. The constructor appends a "~" end marker and splits the text on spaces
 * into SymbolTable, classifying each token. A net imbalance of '(' and ')' stops tokenizing with
 * an error. IsFormulaValid then runs a recursive-descent parse, Expression over Term over Factor,
 * with MoreTerms and MoreFactors for the operator chains. All of these read the shared m_iPointer,
 * evaluate numbers and count each variable as 1. Any failure goes through ThrowError, which clears
 * m_bValid so later parsing steps return 0 at once, while GetNullIfFormula walks the same token
 * list on its own.
 */
using System;
using System.Collections;

namespace TxObjects
{
    public class TxProductionFormula
    {
        public string sCompCode = "";
        #region "Enums"
        private enum SymbolType
        {
            None,
            OpenBrace,
            CloseBrace,
            Variable,
            Plus,
            Minus,
            Times,
            Divide,
            Number,
            Eol
        }

        private enum ErrorType
        {
            BracesNotMatching,
            DivideByZero,
            UnidentifiedTerm,
            MissingFactor,
            MissingOperator,
            MissingTerm,
            BadExpression,
            General,
            ExpectedVariableOrNumber,
            InvalidBaseFieldName
        }

        /// <summary>
        /// Pairs a token's trimmed text with its classified type; entries are stored boxed in
        /// SymbolTable and cast back on each read.
        /// </summary>
        private struct MELTEREN_FORMULA_SYMBOL
        {
            public string Symbol;
            public SymbolType Type;
        }
        #endregion
        #region "Member Variables"
        /// <summary>
        /// Starts true and is cleared only by ThrowError; nothing sets it back, so after a failure
        /// every later IsFormulaValid call on the same instance also fails.
        /// </summary>
        private bool m_bValid;
        /// <summary>
        /// Set by Factor when it reads a variable; MoreFactors saves and clears it around a divisor
        /// to learn whether that divisor involved a variable.
        /// </summary>
        private bool m_bVariable;
        /// <summary>
        /// Index of the current token in SymbolTable, moved forward by GetNextToken and reset to 0
        /// after tokenizing and after each validation.
        /// </summary>
        private int m_iPointer;

        /// <summary>
        /// The formula with " ~" appended; the space keeps '~' a token of its own, which GetType
        /// marks as Eol.
        /// </summary>
        private string m_csBuffer;
        private string m_csError;

        private ArrayList SymbolTable;

        #endregion
        #region "Public Member Functions"
        public TxProductionFormula(string csFormula)
        {
            m_csBuffer = csFormula + " ~";
            m_csError = "";
            m_bValid = true;
            m_iPointer = 0;

            // Tokenize may already record "Braces not matched" here, and IsFormulaValid reports it
            // later.
            Tokenize();
        }

        public string GetLastError
        {
            get { return m_csError; }
        }


        /// <summary>
        /// The parse must stop exactly at the end marker: "a ) ( b" passes the brace count, but the
        /// top-level parse ends at ')' and gives "Bad expression".
        /// </summary>
        public bool IsFormulaValid(ref string csErrText)
        {
            Expression();
            if (m_bValid && GetSymbolType() != SymbolType.Eol)
                ThrowError(ErrorType.BadExpression);
            // Rewinding lets the parse run again on a later call.
            m_iPointer = 0;

            if (m_bValid)
                return true;
            else
            {
                // csErrText is written only on failure, so the caller's text is left as it was
                // when the formula is valid.
                csErrText = m_csError;
                return false;
            }
        }
        #endregion
        #region "Private Member Functions"
        /// <summary>
        /// Parses a sum of terms from m_iPointer. A formula with nothing before the end marker
        /// returns 0 without error and counts as valid. A leading "- 5" fails here, while "-5" is a
        /// single Number token.
        /// </summary>
        public decimal Expression()
        {
            decimal dValue = 0.00M;
            if (m_bValid == false)
                return 0.00M;

            SymbolType stType = GetSymbolType();
            switch (stType)
            {
                case SymbolType.OpenBrace:
                case SymbolType.Variable:
                case SymbolType.Number:
                    dValue = Term();
                    dValue = MoreTerms(dValue);
                    break;
                default:
                    // Inside braces, "( )" reaches here with CloseBrace and fails with "Expected
                    // variable or number".
                    if (stType != SymbolType.Eol)
                    {
                        ThrowError(ErrorType.ExpectedVariableOrNumber);
                    }
                    break;
            }

            return dValue;
        }

        /// <summary>
        /// Rebuilds the formula from its tokens with no spaces, wrapping each variable in
        /// ISNULL(v,0), or in NULLIF(v,0) when it directly follows '/'. Numbers and operators are
        /// copied as they are, so "a / b" gives "ISNULL(a,0)/NULLIF(b,0)".
        /// </summary>
        public string GetNullIfFormula()
        {
            string csNullIf = "";
            bool bDivide = false;
            // Holds the brace depth outside each group opened right after '/', so the matching ')'
            // can be found and closed with ",0)".
            Stack stDivideDepth = new Stack();
            int iDepth = 0;

            for (int i = 0; i < SymbolTable.Count; i++)
            {
                SymbolType stType = ((MELTEREN_FORMULA_SYMBOL)SymbolTable[i]).Type;
                if (stType == SymbolType.Variable)
                {
                    if (bDivide == true)
                        csNullIf = csNullIf + "NULLIF(" + ((MELTEREN_FORMULA_SYMBOL)SymbolTable[i]).Symbol + ",0)";
                    else
                        csNullIf = csNullIf + "ISNULL(" + ((MELTEREN_FORMULA_SYMBOL)SymbolTable[i]).Symbol + ",0)";
                }
                else
                    if (stType == SymbolType.Eol)
                        return csNullIf;
                    else
                    {
                        if (bDivide == true && stType == SymbolType.OpenBrace)
                        {
                            csNullIf = csNullIf + "NULLIF(";
                            stDivideDepth.Push(iDepth);
                        }
                        if (stType == SymbolType.OpenBrace)
                            iDepth++;
                        csNullIf = csNullIf + ((MELTEREN_FORMULA_SYMBOL)SymbolTable[i]).Symbol;
                        if (stType == SymbolType.CloseBrace)
                        {
                            iDepth--;
                            // For "a / ( b + c )" the group opens at depth 0 and its ')' brings
                            // the depth back to 0, giving
                            // "ISNULL(a,0)/NULLIF((ISNULL(b,0)+ISNULL(c,0)),0)".
                            if (stDivideDepth.Count > 0 && (int)stDivideDepth.Peek() == iDepth)
                            {
                                stDivideDepth.Pop();
                                csNullIf = csNullIf + ",0)";
                            }
                        }
                    }
                // Only the symbol immediately after "/" is guarded; a group in braces after the
                // divide, as in "a / ( b )", is wrapped whole in NULLIF(...,0).
                if (stType == SymbolType.Divide)
                    bDivide = true;
                else
                    bDivide = false;
            }

            // Reached only when the token list holds no Eol token, as after Tokenize stopped on
            // unmatched braces; the raw buffer, end marker included, is then returned.
            return m_csBuffer;
        }

        /// <summary>
        /// Cuts the text before the first space off csExpr and returns it. The rest is trimmed so
        /// runs of spaces yield no empty tokens: "a  + b" gives "a" and leaves "+ b".
        /// </summary>
        private string GetFirstSymbol(ref string csExpr)
        {
            string csRetSym = "";

            if (csExpr.Length > 0)
            {
                int iNext = csExpr.IndexOf(" ");
                if (iNext == -1)
                {
                    csRetSym = csExpr;
                    csExpr = "";
                }
                else
                {
                    csRetSym = csExpr.Substring(0, iNext);
                    csExpr = csExpr.Substring(iNext);
                    csExpr = csExpr.Trim();
                }
            }

            return csRetSym;
        }

        private void Tokenize()
        {
            MELTEREN_FORMULA_SYMBOL Symbol = new MELTEREN_FORMULA_SYMBOL();
            string csExpr = "";

            SymbolTable = new ArrayList();
            csExpr = m_csBuffer.Trim();

            // Only the net count is checked, so ") a (" passes here and is left to the parser.
            int iOpenCount = 0;
            for (int i = 0; i < csExpr.Length; i++)
            {
                if (csExpr[i] == '(')
                    iOpenCount++;
                if (csExpr[i] == ')')
                    iOpenCount--;
            }
            if (iOpenCount != 0)
            {
                ThrowError(ErrorType.BracesNotMatching);
                return;
            }

            // Splitting is on spaces only, so "(a+b)" is one token and becomes a Variable.
            while (csExpr.Length > 0)
            {
                Symbol.Symbol = GetFirstSymbol(ref csExpr);
                Symbol.Type = GetType(ref Symbol.Symbol);
                // ArrayList.Add boxes the struct, so each entry keeps its own copy although Symbol
                // is reused.
                SymbolTable.Add(Symbol);
            }

            m_iPointer = 0;
        }

        private SymbolType GetSymbolType()
        {
            if (m_iPointer < TokenCount())
                return ((MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Type;
            return SymbolType.None;
        }

        /// <summary>
        /// Operators are matched exactly before the number test, so "-" becomes Minus even though
        /// IsNumber would accept it. Anything unmatched, such as "x1" or "a+b", is a Variable. The
        /// trim is written back through ref, so the stored text is trimmed.
        /// </summary>
        private SymbolType GetType(ref string csSymbol)
        {
            csSymbol = csSymbol.Trim();
            if (csSymbol == "(")
                return SymbolType.OpenBrace;
            else if (csSymbol == ")")
                return SymbolType.CloseBrace;
            else if (csSymbol == "+")
                return SymbolType.Plus;
            else if (csSymbol == "-")
                return SymbolType.Minus;
            else if (csSymbol == "*")
                return SymbolType.Times;
            else if (csSymbol == "/")
                return SymbolType.Divide;
            else if (csSymbol == "~")
                return SymbolType.Eol;
            else if (IsNumber(ref csSymbol))
                return SymbolType.Number;

            return SymbolType.Variable;
        }

        private bool IsNumber(ref string csString)
        {
            int iLen = csString.Length;
            for (int iPos = 0; iPos < iLen; iPos++)
            {
                // Any mix of digits, '.' and '-' counts, so "-" alone never gets here but "1.2.3"
                // or "--" do and are rejected when their value is read.
                if (!Char.IsDigit(csString[iPos]) && csString[iPos] != '.' && csString[iPos] != '-')
                    return false;
            }

            return true;
        }


        private int TokenCount()
        {
            return SymbolTable.Count;
        }

        /// <summary>
        /// Stops at Count, so m_iPointer never passes the end and GetSymbolType then yields None.
        /// </summary>
        private void GetNextToken()
        {
            if (TokenCount() > m_iPointer)
                ++m_iPointer;
        }

        /// <summary>
        /// A term is a factor followed by any chain of '*' and '/'; a term that starts with an
        /// operator or ')' fails with "Expected term".
        /// </summary>
        private decimal Term()
        {
            if (m_bValid == false)
                return new decimal(0);

            decimal dValue = new decimal(0.00);

            SymbolType stType = GetSymbolType();
            switch (stType)
            {
                case SymbolType.OpenBrace:
                case SymbolType.Variable:
                case SymbolType.Number:
                    dValue = Factor();
                    return MoreFactors(dValue);
                default:
                    ThrowError(ErrorType.MissingTerm);
                    break;
            }

            return new decimal(0.00);
        }

        /// <summary>
        /// Adds or subtracts further terms left to right, so "5 - 2 + 1" gives 4. After the chain
        /// only ')' or the end marker may follow; anything else sets "Missing operator".
        /// </summary>
        private decimal MoreTerms(decimal dValue)
        {
            SymbolType stType = new SymbolType();
            while (true)
            {
                if (m_bValid == false)
                    return new decimal(0.00);

                stType = GetSymbolType();
                if (stType == SymbolType.Plus)
                {
                    GetNextToken();
                    dValue += (Term());
                }
                else if (stType == SymbolType.Minus)
                {
                    GetNextToken();
                    dValue -= (Term());
                }
                else
                {
                    break;
                }
            }

            if ((stType == SymbolType.CloseBrace) || (stType == SymbolType.Eol))
                return dValue;

            ThrowError(ErrorType.MissingOperator);

            return dValue;
        }

        /// <summary>
        /// Each variable evaluates as 1, so "x * 3" gives 3.
        /// </summary>
        private decimal Factor()
        {
            if (m_bValid == false)
                return new decimal(0.00);

            decimal dValue = new decimal(0.00);

            SymbolType stType = GetSymbolType();
            if (stType == SymbolType.OpenBrace)
            {
                GetNextToken();
                dValue = Expression();
                // Steps over the ')' at which the inner MoreTerms stopped.
                GetNextToken();
                return dValue;
            }
            else if (stType == SymbolType.Number)
            {
                dValue = GetSymbolValue();
                GetNextToken();
                return dValue;
            }
            else if (stType == SymbolType.Variable)
            {
                dValue = new decimal(1.00);
                m_bVariable = true;
                GetNextToken();
                return dValue;
            }

            ThrowError(ErrorType.MissingFactor);

            return new decimal(0.00);
        }

        /// <summary>
        /// Decimal.TryParse uses the current culture. Text such as "1.2.3" or "--" fails and is
        /// reported as "Unidentified term" with the token appended.
        /// </summary>
        private decimal GetSymbolValue()
        {
            if (m_bValid == false)
                return new decimal(0.00);

            if (((MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Type == SymbolType.Number)
            {
                String csNumber = ((MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Symbol;
                if ((csNumber.Trim().Equals("") == false) && (IsNumber(ref csNumber) == true))
                {
                    decimal dNumber;
                    if (Decimal.TryParse(csNumber, out dNumber))
                        return dNumber;
                    ThrowError(ErrorType.UnidentifiedTerm);
                }
            }

            return new decimal(0.00);
        }

        /// <summary>
        /// Applies '*' and '/' left to right by recursing on the running value, so "6 / 3 * 2"
        /// gives 4.
        /// </summary>
        private decimal MoreFactors(decimal dValue)
        {
            if (m_bValid == false)
                return new decimal(0.00);

            SymbolType stType = new SymbolType();
            stType = GetSymbolType();
            decimal dDivideBy;
            if (stType == SymbolType.Times)
            {
                GetNextToken();
                dValue *= Factor();
                return MoreFactors(dValue);
            }
            else if (stType == SymbolType.Divide)
            {
                GetNextToken();
                // The flag is cleared before the divisor is read, so afterwards it tells only
                // whether the divisor held a variable; the two are then merged back.
                bool bHadVariable = m_bVariable;
                m_bVariable = false;
                dDivideBy = Factor();
                bool bDivisorVariable = m_bVariable;
                m_bVariable = bHadVariable || bDivisorVariable;
                // A zero divisor that involves a variable, as in "4 / ( x - x )" where each x
                // counts as 1, skips the division and keeps 4. A constant zero such as "4 / ( 2 -
                // 2 )" is an error.
                if (dDivideBy == new decimal(0.00))
                {
                    if (bDivisorVariable)
                        return MoreFactors(dValue);
                    ThrowError(ErrorType.DivideByZero);
                    return new decimal(0.00);
                }
                dValue /= dDivideBy;
                return MoreFactors(dValue);
            }
            else if ((stType == SymbolType.CloseBrace) || (stType == SymbolType.Plus) || (stType == SymbolType.Minus) || (stType == SymbolType.Eol))
                return dValue;

            ThrowError(ErrorType.MissingFactor);
            return dValue;
        }

        /// <summary>
        /// Clears m_bValid, which makes the parsing methods return 0 from then on, and sets the
        /// message; a later call overwrites m_csError. UnidentifiedTerm reads the token at
        /// m_iPointer, so the pointer must still lie inside SymbolTable.
        /// </summary>
        private void ThrowError(ErrorType e)
        {
            m_bValid = false;
            switch (e)
            {
                case (ErrorType.BracesNotMatching):
                    m_csError = "Braces not matched";
                    break;
                case (ErrorType.DivideByZero):
                    m_csError = "Divide by zero";
                    break;
                case (ErrorType.UnidentifiedTerm):
                    m_csError = "Unidentified term ";
                    m_csError += ((MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Symbol;
                    break;
                case (ErrorType.MissingFactor):
                    m_csError = "Expected factor";
                    break;
                case (ErrorType.MissingTerm):
                    m_csError = "Expected term";
                    break;
                case (ErrorType.BadExpression):
                    m_csError = "Bad expression";
                    break;
                case (ErrorType.MissingOperator):
                    m_csError = "Missing operator";
                    break;
                case (ErrorType.ExpectedVariableOrNumber):
                    m_csError = "Expected variable or number";
                    break;
                default:
                    m_csError = "Undefined Error";
                    break;
            }
        }

        #endregion
    }
}
