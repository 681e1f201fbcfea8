CREATE TABLE IF NOT EXISTS PersonGroup(
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    pk TEXT,
    name TEXT,
    warning INTEGER DEFAULT 0,
    relay1 INTEGER DEFAULT 0,
    relay2 INTEGER DEFAULT 0,
    relay3 INTEGER DEFAULT 0,
    relay4 INTEGER DEFAULT 0,
    second1 INTEGER DEFAULT 0,
    second2 INTEGER DEFAULT 0,
    second3 INTEGER DEFAULT 0,
    second4 INTEGER DEFAULT 0,
    isDeleted INTEGER DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Person(
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    zkid INTEGER DEFAULT 0,
    deviceSN TEXT,
    CCCD TEXT,
    CMND TEXT,
    cardType TEXT,
    fullName TEXT,
    fullName_ascii TEXT,
    birthday TEXT,
    gender TEXT,
    address TEXT,
    lastTimeAppear TEXT,
    count INTEGER DEFAULT 0,
    state TEXT,
    phone TEXT,
    timeCreate TEXT,
    timeUpdate TEXT,
    personGroup_id INTEGER DEFAULT -1,
    personGroup TEXT,
    note TEXT,
    avatar TEXT,
    isDeleted INTEGER DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Device(
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    sn TEXT,
    name TEXT,
    timeCreate DATETIME,
    lastRequest DATETIME,
    isDeleted INTEGER DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Appear(
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    person_id INTEGER,
    state TEXT,
    time TEXT
);
