-- Sample rows of the SQL stand-in, catalog SW_PRODUCT_LINE (schema: db/SW_PRODUCT_LINE.sql).
-- One software version row per robot stand-in board (main board version RS 5 / RC 7, running
-- release 261 test 2 / 258 test 3): for RS a newer version, 7.0, is released (the update check
-- finds it and the burn takes RS_7_0.hex); for RC the released version is the board's own,
-- 258.3, so the check finds no update.

INSERT INTO [Model] ([product family id], [model id], [model name], [product line name]) VALUES
    (1, 1, 'RS-A', 'RS'),
    (1, 2, 'RS-B', 'RS'),
    (2, 1, 'RC-A', 'RC'),
    (2, 2, 'RC-B', 'RC');

INSERT INTO [Software Versions] ([product family id], [Configuration], [mainboard version id], [mainboard software id],
    [software version path], [local software version path], [software version id], [software test version id], [ESB], [Comments]) VALUES
    (1, 1, '5', '261', 'ftp://files-main.example/Files/Software Versions/RS_7_0.hex', 'RS_7_0.hex', 7, 0, 'ESB-RS-01,ESB-RS-02', 'RS release 7.0'),
    (2, 1, '7', '258', 'ftp://files-main.example/Files/Software Versions/RC_258_3.hex', 'RC_258_3.hex', 258, 3, 'ESB-RC-01,ESB-RC-02', 'RC release 258.3');
