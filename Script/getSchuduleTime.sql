SELECT d.PurchaserCD AS [ベンダーCD], IFNULL(v.[V_ベンダー名], '') AS [ベンダー名],
  DATE_FORMAT(d.StartDate, '%Y/%m/%d') AS [変更日], IFNULL(DATE_FORMAT(d.EndDate, '%Y/%m/%d'), '') AS [戻す日]
FROM dbo.DepositOrderBook_Date d LEFT JOIN dbo.MST_VENDOR v ON v.[V_ベンダーCD] = d.PurchaserCD
ORDER BY d.PurchaserCD
