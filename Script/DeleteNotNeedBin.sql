DELETE FROM dbo.wrkOrderBook_Schedule WHERE TimesID = @TimesID;
DELETE FROM dbo.wrkOrderBook_GetLetter WHERE TimesID = @TimesID;
