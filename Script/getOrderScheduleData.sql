SELECT s.Schedulelevel AS [スケジュール], s.TypeName AS [登録タイプ], s.NohinText AS [納品], s.TimesID AS [便],
  MAX(CASE WHEN s.OrderWeekday = 1 THEN s.NohinDay ELSE '' END) AS [日],
  MAX(CASE WHEN s.OrderWeekday = 2 THEN s.NohinDay ELSE '' END) AS [月],
  MAX(CASE WHEN s.OrderWeekday = 3 THEN s.NohinDay ELSE '' END) AS [火],
  MAX(CASE WHEN s.OrderWeekday = 4 THEN s.NohinDay ELSE '' END) AS [水],
  MAX(CASE WHEN s.OrderWeekday = 5 THEN s.NohinDay ELSE '' END) AS [木],
  MAX(CASE WHEN s.OrderWeekday = 6 THEN s.NohinDay ELSE '' END) AS [金],
  MAX(CASE WHEN s.OrderWeekday = 7 THEN s.NohinDay ELSE '' END) AS [土],
  s.GroupCD AS [グループ], s.DepCD AS [部門CD], s.RegionCD AS [地域CD], s.Catalogue AS [カタログ], s.PriceList AS [売価リスト]
FROM dbo.wrkOrderBook_Schedule s
GROUP BY s.Schedulelevel, s.RegionCD, s.Catalogue, s.PriceList, s.GroupCD, s.DepCD, s.DeliveryDestinationCD,
  s.TypeName, s.NohinText, s.TimesID
ORDER BY s.Schedulelevel, s.RegionCD, s.Catalogue, s.PriceList, s.GroupCD, s.DepCD, s.DeliveryDestinationCD, s.TimesID
