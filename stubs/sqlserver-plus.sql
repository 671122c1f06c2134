-- Stand-in for SQL Server's `+` on strings (StrNum + ' ' + FullStreet in the pages' SQL): PostgreSQL concatenates text with it.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
