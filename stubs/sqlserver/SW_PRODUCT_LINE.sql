-- Sample rows of the SQL stand-in, catalog SW_PRODUCT_LINE (schema: db/SW_PRODUCT_LINE.sql).
-- For the robot stand-ins' main board versions (3, and RS 5 / RC 7) a newer version is released
-- (RS 7.0, RC 8.0), so the update check finds an update for both boards (RS release 5 or 261,
-- RC release 6 or 258 when the main board version reads 0).

INSERT INTO [Model] ([product family id], [model id], [model name], [product line name]) VALUES
    (1, 1, 'RS-A', 'RS'),
    (1, 2, 'RS-B', 'RS'),
    (2, 1, 'RC-A', 'RC'),
    (2, 2, 'RC-B', 'RC');

INSERT INTO [Software Versions] ([product family id], [Configuration], [mainboard version id], [mainboard software id],
    [software version path], [local software version path], [software version id], [software test version id], [ESB], [Comments]) VALUES
    (1, 1, '3,5', '5,261', 'ftp://files-main.example/Files/Software Versions/RS_7_0.hex', 'RS_7_0.hex', 7, 0, 'ESB-RS-01,ESB-RS-02', 'RS release 7.0'),
    (2, 1, '3,7', '6,258', 'ftp://files-main.example/Files/Software Versions/RC_8_0.hex', 'RC_8_0.hex', 8, 0, 'ESB-RC-01,ESB-RC-02', 'RC release 8.0');
