/*
 * Evaluates a space-separated arithmetic formula of numbers, parentheses, + - * / and named
 * variables to a decimal rate. The constructor splits the text into typed tokens once.
 * IsFormulaValid and Rate then walk that token list by recursive descent (Expression, Term, Factor
 * and their More* helpers) through the shared m_iPointer, resetting it so evaluation can run
 * again. A variable containing MR is looked up as a market material rate for the material, unit of
 * measure and effective date given to the constructor, and sCompCode chooses the database. Any
 * error clears m_bValid, which makes every later step return 0, and leaves its message in
 * m_csError.
 */
using System;
using System.Collections;
using System.Data;
using MelveZo;

namespace TxObjects {
    /// <summary>
    /// Once m_bValid is false, nothing sets it back to true. A formula that failed once therefore
    /// keeps evaluating to 0 for the life of the instance.
    /// </summary>
    public class TxFormula {
        /// <summary>
        /// Each value maps to a fixed message text in ThrowError. Callers see only that text, never
        /// the enum value.
        /// </summary>
        private enum ErrorType {
            BracesNotMatching,
            DivideByZero,
            UnidentifiedTerm,
            MissingFactor,
            MissingOperator,
            MissingTerm,
            BadExpression,
            General,
            ExpectedVariableOrNumber,
            MarketMaterialRateMissing
        }

        /// <summary>
        /// Token classes assigned by GetType. None is what GetSymbolType returns once the pointer
        /// passes the last token, and Eol marks the "~" the constructor appends.
        /// </summary>
        private enum SymbolType {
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

        /// <summary>
        /// One token as stored in SymbolTable: its trimmed text and its class. Because it is a
        /// struct, each Add in Tokenize boxes a copy, so one local can be reused for every token.
        /// </summary>
        private struct MELTEREN_FORMULA_SYMBOL {
            public string Symbol;
            public SymbolType Type;
        }

        private bool m_bValid;
        /// <summary>
        /// Index of the current token in SymbolTable. All parsing methods share it, only
        /// GetNextToken advances it, and Rate and IsFormulaValid reset it to 0.
        /// </summary>
        private int m_iPointer;

        private string m_csBuffer;
        private string m_csError;
        private string m_csMaterial;
        private string m_csUOM;
        /// <summary>
        /// Holds the rate found by the last MR lookup, or 0 when that lookup failed.
        /// </summary>
        private decimal m_dMarketRate;
        private DateTime m_dtDate;

        /// <summary>
        /// Token list built once by Tokenize. When braces balance, it ends with the Eol token from
        /// the appended "~".
        /// </summary>
        private ArrayList SymbolTable;

        /// <summary>
        /// An empty value selects the database named in the user settings, and any other value
        /// builds the database name from it. Set it before IsFormulaValid or Rate, because lookups
        /// happen during evaluation.
        /// </summary>
        public string sCompCode = "";

        public TxFormula(string csFormula, string csMaterial, string csUOM, DateTime dtEffectiveDate) {
            // The appended " ~" becomes the Eol token that MoreTerms and MoreFactors accept as the
            // end. Its leading space keeps it a separate token: "5" becomes "5 ~" and yields the
            // tokens "5" and "~".
            m_csBuffer = csFormula + " ~";
            m_csError = "";
            m_bValid = true;
            m_csMaterial = csMaterial;
            m_csUOM = csUOM;
            m_dtDate = dtEffectiveDate;
            m_iPointer = 0;

            // Only tokenizing happens here. Variables are resolved, and database lookups made,
            // only when the formula is evaluated.
            Tokenize();
        }

        /// <summary>
        /// use this IsFormulaValid() to determine if the formula can be evaluated.
        /// If evaluation fails, either because of syntax errors or because market
        /// material rates could not be retrieved, this proc returns false and
        /// csErrText receives the error text.
        /// </summary>
        /// <param name="csErrText"></param>
        /// <returns></returns>
        public bool IsFormulaValid(ref string csErrText) {
            // This is a full evaluation, so any MR lookups run here, and they run again if Rate is
            // called later.
            Expression();
            // Puts the pointer back at the first token so that a following Rate starts from the
            // beginning.
            m_iPointer = 0;
            if (!m_bValid) {
                csErrText = m_csError;
                return false;
            } else {
                return true;
            }
        }

        public string GetLastError {
            get {
                return m_csError;
            }
        }

        /// <summary>
        /// Returns 0 rather than throwing when the formula is invalid. Use IsFormulaValid or
        /// GetLastError to tell a failure from a true zero result.
        /// </summary>
        public decimal Rate() {
            m_iPointer = 0;
            return Expression();
        }

        /// <summary>
        /// Parses expression := term { (+|-) term } from the current pointer and stops on ')' or
        /// the end marker without consuming it. Example "2 + 3 * 4": Term reads 2 and stops at +,
        /// then MoreTerms adds the Term "3 * 4" (12), giving 14.
        /// </summary>
        public decimal Expression() {
            if (!m_bValid) { return 0.00M; }

            decimal Value = 0.00M;
            SymbolType LookAhead = GetSymbolType();
            switch (LookAhead) {
                case SymbolType.OpenBrace:
                case SymbolType.Variable:
                case SymbolType.Number: {
                    Value = Term();
                    return MoreTerms(Value);
                }

                default: {
                    // If the end marker is reached here, the method returns 0 without an error.
                    // Any other token is reported, such as the ')' right after '(' in "( )".
                    if (LookAhead != SymbolType.Eol)
                        ThrowError(TxFormula.ErrorType.ExpectedVariableOrNumber);
                    return 0.00M;
                }
            }
        }

        /// <summary>
        /// Splits off the text before the first space and leaves the rest, trimmed, in csExpr.
        /// Example: "12 * MR_X ~" returns "12" and leaves "* MR_X ~". Symbols are separated only by
        /// spaces, so "2*3" stays one token.
        /// </summary>
        private string GetFirstSymbol(ref string csExpr) {
            string csSym = "";

            if (csExpr.Length > 0) {
                int iSpacePos = csExpr.IndexOf(" ");
                if (iSpacePos == -1) {
                    // The expression contains only one symbol.
                    csSym = csExpr;
                    csExpr = "";
                } else {
                    csSym = csExpr.Substring(0, iSpacePos);
                    // Trimming the rest collapses runs of spaces. A buffer that starts with a
                    // space still yields one empty first token. For an empty formula the buffer is
                    // " ~", so the tokens are "" and "~"; the "" is typed as a Number worth 0 and
                    // the formula evaluates to 0.
                    csExpr = csExpr.Substring(iSpacePos);
                    csExpr = csExpr.Trim();
                }
            }
            return csSym;
        }

        /// <summary>
        /// An unbalanced result reaches callers through m_bValid and m_csError, which
        /// IsFormulaValid reports.
        /// </summary>
        private bool Tokenize() {
            TxFormula.MELTEREN_FORMULA_SYMBOL TmpSym = default;
            string csLocalBuffer = "";

            // Load the expression into a stack as the symbols are extracted.

            SymbolTable = new ArrayList();
            csLocalBuffer = m_csBuffer;

            // Check that all braces are balanced.

            int iBraceCount = 0;
            int iLen = 0;
            // Counts '(' and ')' characters anywhere in the text, including inside longer symbols,
            // and compares only the totals, not their order.
            for (iLen = 0; iLen < csLocalBuffer.Length; iLen++) {
                if (csLocalBuffer[iLen] == '(') {
                    iBraceCount++;
                }
                if (csLocalBuffer[iLen] == ')') {
                    iBraceCount--;
                }
            }
            if (iBraceCount != 0) {
                ThrowError(TxFormula.ErrorType.BracesNotMatching);
                return false;
            }
            // Each pass removes one symbol from the front of the local copy until that copy is
            // empty. m_csBuffer itself is left unchanged.
            while (csLocalBuffer.Length > 0) {
                TmpSym.Symbol = GetFirstSymbol(ref csLocalBuffer);
                // GetType trims the symbol through its ref parameter, so the stored text is the
                // trimmed one.
                TmpSym.Type = GetType(ref TmpSym.Symbol);

                SymbolTable.Add(TmpSym);
            }

            m_iPointer = 0;
            return true;
        }

        private SymbolType GetSymbolType() {
            if (m_iPointer < TokenCount()) {
                return ((TxFormula.MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Type;
            }
            return SymbolType.None;
        }

        /// <summary>
        /// Exact operator and brace symbols are checked before IsNumber, so a lone "-" is Minus
        /// while "-5" is a Number. Anything else, such as "x1" or "MR_A", is a Variable.
        /// </summary>
        private SymbolType GetType(ref string csSymbol) {
            csSymbol = csSymbol.Trim();
            if (csSymbol == "(") {
                return SymbolType.OpenBrace;
            }
            if (csSymbol == ")") {
                return SymbolType.CloseBrace;
            }
            if (csSymbol == "+") {
                return SymbolType.Plus;
            }
            if (csSymbol == "-") {
                return SymbolType.Minus;
            }
            if (csSymbol == "*") {
                return SymbolType.Times;
            }
            if (csSymbol == "/") {
                return SymbolType.Divide;
            }
            if (csSymbol == "~") {
                return SymbolType.Eol;
            }
            if (IsNumber(ref csSymbol)) {
                return SymbolType.Number;
            }
            return SymbolType.Variable;
        }

        /// <summary>
        /// Accepts only digits, '.' and '-' in any order and count. So "1.2.3" and "5-3" pass here
        /// and are rejected later by decimal.TryParse, and an empty string also passes.
        /// </summary>
        private bool IsNumber(ref string csString) {
            int iLen = 0;

            for (iLen = 0; iLen < csString.Length; iLen++) {
                if (!char.IsDigit(csString[iLen]) && 
                    csString[iLen] != '.' && csString[iLen] != '-') {
                    return false;
                }
            }
            return true;
        }

        private int TokenCount() {
            return SymbolTable.Count;
        }

        /// <summary>
        /// Stops advancing once the pointer equals the token count, after which GetSymbolType
        /// returns None.
        /// </summary>
        private bool GetNextToken() {
            if (TokenCount() > m_iPointer) {
                m_iPointer++;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses term := factor { (*|/) factor }. A term cannot start with an operator, so "2 + *
        /// 3" reports "Expected term" when MoreTerms asks for the term after +.
        /// </summary>
        private decimal Term()
        {
            if (!m_bValid)
                return 0.00M;

            decimal Value = 0.00M;

            SymbolType LookAhead = GetSymbolType();
            switch (LookAhead) {
                case SymbolType.OpenBrace:
                case SymbolType.Variable:
                case SymbolType.Number: {
                    Value = Factor();
                    return MoreFactors(Value);
                }

                default: {
                    ThrowError(TxFormula.ErrorType.MissingTerm);
                    return 0.00M;
                }
            }
        }

        /// <summary>
        /// Carries the running total in dValue and recurses, which makes + and - left-associative:
        /// "10 - 2 - 3" gives (10 - 2) - 3 = 5, not 10 - (2 - 3) = 11.
        /// </summary>
        private decimal MoreTerms(decimal dValue) {
            if (!m_bValid)
                return 0.00M;

            SymbolType LookAhead = GetSymbolType();
            if (LookAhead == SymbolType.Plus) {
                GetNextToken();
                dValue = dValue + Term();
                return MoreTerms(dValue);
            }
            if (LookAhead == SymbolType.Minus) {
                GetNextToken();
                dValue = dValue - Term();
                return MoreTerms(dValue);
            }
            if (LookAhead == SymbolType.CloseBrace || LookAhead == SymbolType.Eol) {
                return dValue;
            }
            ThrowError(TxFormula.ErrorType.MissingOperator);
            return dValue;
        }

        private decimal Factor() {
            if (!m_bValid)
                return 0.00M;

            decimal Value = 0.00M;
            SymbolType LookAhead = GetSymbolType();
            // Parses factor := ( expression ) | number | variable.
            if (LookAhead == SymbolType.OpenBrace) {
                GetNextToken();
                Value = Expression();
                // After the inner Expression stops at the ')', this step moves past it. The type
                // of that token is not checked here.
                GetNextToken();
                return Value;
            }
            if (LookAhead == SymbolType.Number || LookAhead == SymbolType.Variable) {
                // GetSymbolValue reads the token at m_iPointer, so the pointer is advanced only
                // after the value is taken.
                Value = GetSymbolValue();
                GetNextToken();
                return Value;
            }
            ThrowError(TxFormula.ErrorType.MissingFactor);
            return 0.00M;
        }

        /// <summary>
        /// Resolves the current token in one of four ways. A number is parsed, a variable
        /// containing MR is fetched from the database, GR is 0, and any other variable is an error.
        /// </summary>
        private decimal GetSymbolValue()
        {
            if (!m_bValid)
                return 0.00M;

            if (((TxFormula.MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Type == SymbolType.Variable) {
                if (((TxFormula.MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Symbol.IndexOf("MR") >= 0) {
                    string sMaterialRate = ((TxFormula.MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Symbol;
                    // Drops the first three characters and turns underscores into spaces to get
                    // the rate name. For example, "MR_ABC_DEF" becomes "ABC DEF".
                    sMaterialRate = sMaterialRate.Substring(3).Replace("_", " ").Trim();

                    Database d = null;
                    if (sCompCode == "")
                        d = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
                    else
                        d = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + sCompCode + "_COMP", true);
                    // For each mr01d_link joined to an mr01h row with that name, the inner query
                    // finds the latest effective date on or before m_dtDate for this material and
                    // unit of measure. The outer join then returns the mr01d rows on that date.
                    string sql = @"

					select * 
					from mr01d d
					inner join (
						select mr01d_link, mr01d_matl, max( mr01d_effd ) as mr01d_effd, mr01d_uom
						from mr01d
						inner join mr01h on mr01d_link = mr01h_id and mr01h_name = '" +
                                    CommonUtility.CheckSingleQuotation(sMaterialRate) + @"'
						where mr01d_uom = '" + CommonUtility.CheckSingleQuotation(m_csUOM) + @"' and mr01d_matl = '" + CommonUtility.CheckSingleQuotation(m_csMaterial) + @"' and mr01d_effd <= '" + m_dtDate.ToShortDateString() + @"'
						group by mr01d_link, mr01d_matl, mr01d_uom
					) as m on (
						d.mr01d_link = m.mr01d_link and
						d.mr01d_matl = m.mr01d_matl and
						d.mr01d_uom = m.mr01d_uom and
						d.mr01d_effd = m.mr01d_effd )";
                    DataView dv = d.GetDataView(sql, "mr01d");
                    string rate = "";
                    if (dv.Count > 0)
                        rate = dv[0]["MR01D_RATE"] == DBNull.Value ? "" : dv[0]["MR01D_RATE"].ToString();
                    // Only exactly one row with a non-empty numeric rate is accepted. No row, more
                    // than one row, or a null rate all end in MarketMaterialRateMissing and an
                    // invalid formula.
                    if (dv.Count == 1 && rate != "" && IsNumber(ref rate))
                        m_dMarketRate = (decimal)dv[0]["MR01D_RATE"];
                    else {
                        m_dMarketRate = 0.00M;
                        m_bValid = false;
                        ThrowError(TxFormula.ErrorType.MarketMaterialRateMissing);
                    }
                    return m_dMarketRate;
                } else if (((TxFormula.MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Symbol == "GR") {
                    // GR always evaluates to 0.
                    return 0.00M;
                } else {
                    // Reporting clears m_bValid, and the value then falls through to the 0
                    // returned at the end.
                    ThrowError(TxFormula.ErrorType.UnidentifiedTerm);
                }
            }
            else if (((TxFormula.MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Type == SymbolType.Number) {
                string rate = ((TxFormula.MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Symbol;
                // A token such as "1.2.3" passes IsNumber but fails to parse, and is reported as an
                // unidentified term.
                if (!rate.Trim().Equals("") && IsNumber(ref rate)) {
                    decimal dNum;
                    if (decimal.TryParse(rate, out dNum))
                        return dNum;
                    ThrowError(TxFormula.ErrorType.UnidentifiedTerm);
                    return 0.00M;
                } else
                    return 0.00M;
            }
            return 0.00M;
        }

        /// <summary>
        /// Uses the same running-value scheme as MoreTerms, so "8 / 2 / 2" is (8 / 2) / 2 = 2. It
        /// returns on ')', +, - or the end marker and leaves them for MoreTerms. Any other token,
        /// as in "2 3", gives "Expected factor".
        /// </summary>
        private decimal MoreFactors(decimal dValue) {
            if (!m_bValid)
                return 0.00M;

            SymbolType LookAhead = GetSymbolType();
            decimal Value = 0.00M;

            if (LookAhead == SymbolType.Times) {
                GetNextToken();
                dValue = dValue * Factor();
                return MoreFactors(dValue);
            }
            if (LookAhead == SymbolType.Divide) {
                GetNextToken();
                Value = Factor();
                // Checked before dividing so that a zero divisor never reaches the division. "6 /
                // 0" records the error and yields 0, while "6 / 4" gives 1.5.
                if (Value == 0.00M) {
                    ThrowError(TxFormula.ErrorType.DivideByZero);
                    return 0.00M;
                }
                dValue = dValue / Value;
                return MoreFactors(dValue);
            }
            if (LookAhead == SymbolType.CloseBrace || LookAhead == SymbolType.Plus || LookAhead == SymbolType.Minus || LookAhead == SymbolType.Eol) {
                return dValue;
            }
            ThrowError(TxFormula.ErrorType.MissingFactor);
            return dValue;
        }

        /// <summary>
        /// Records an error without throwing: it clears m_bValid and overwrites m_csError with the
        /// message for e.
        /// </summary>
        private void ThrowError(ErrorType e)
        {
            m_bValid = false;

            switch (e) {
                case ErrorType.BracesNotMatching:
                    m_csError = "Braces not matched";
                    break;
                case ErrorType.DivideByZero:
                    m_csError = "Divide by zero";
                    break;
                case ErrorType.UnidentifiedTerm:
                    // Names the token at the current pointer, so this must run before the pointer
                    // moves past the bad token.
                    m_csError = "Unidentified term " + ((MELTEREN_FORMULA_SYMBOL)SymbolTable[m_iPointer]).Symbol;
                    break;
                case ErrorType.MissingFactor:
                    m_csError = "Expected factor";
                    break;
                case ErrorType.MissingTerm:
                    m_csError = "Expected term";
                    break;
                case ErrorType.BadExpression:
                    m_csError = "Bad expression";
                    break;
                case ErrorType.MissingOperator:
                    m_csError = "Missing operator";
                    break;
                case ErrorType.ExpectedVariableOrNumber:
                    m_csError = "Expected variable or number";
                    break;
                case ErrorType.MarketMaterialRateMissing:
                    m_csError = "Market Material Rate/UOM is missing or doesn't match.\n\nOr\n\nContract effective date is prior to the Market Material effective date.";
                    break;
                default:
                    m_csError = "Undefined Error";
                    break;
            }

        }
    }
}
