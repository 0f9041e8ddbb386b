-- Catalog SW_PRODUCT_LINE: robot models and the released software versions.
-- T-SQL that SQLite also reads. [product family id] is the RobotType value (1 = RS, 2 = RC).
-- List strings are comma-separated, e.g. '1,2,3' ([mainboard version id], [mainboard software id]
-- hold ints, [ESB] holds names). [software version path] is the firmware's absolute ftp:// URI;
-- of [local software version path] only the file name is used.

CREATE TABLE [Model] (
    [product family id] int NOT NULL,
    [model id] int NOT NULL,
    [model name] nvarchar(100) NULL,
    [product line name] nvarchar(100) NULL
);

CREATE TABLE [Software Versions] (
    [product family id] int NOT NULL,
    [Configuration] int NULL,
    [mainboard version id] nvarchar(100) NULL,
    [mainboard software id] nvarchar(100) NULL,
    [software version path] nvarchar(400) NULL,
    [local software version path] nvarchar(400) NULL,
    [software version id] int NULL,
    [software test version id] int NULL,
    [ESB] nvarchar(400) NULL,
    [Comments] nvarchar(400) NULL
);
