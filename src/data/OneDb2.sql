CREATE TABLE product (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    cname TEXT,
    numberGoGo INTEGER DEFAULT 0,
    price DECIMAL,
    c_id INTEGER
);
