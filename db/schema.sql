-- Tables the programs use, in their plainest form. Identifiers are unquoted, so PostgreSQL
-- folds their Latin letters to lower case.

CREATE TABLE 社員マスター (
    社員id integer PRIMARY KEY,
    氏名 varchar(50) NOT NULL,
    権限コード varchar(2) NOT NULL DEFAULT '0',
    退社日 timestamp
);

-- 区分 "0": daily-report colours (001), "1": part colours (003)
CREATE TABLE 色マスター (
    色id varchar(10) NOT NULL,
    区分 varchar(2) NOT NULL,
    色名 varchar(50) NOT NULL,
    PRIMARY KEY (色id, 区分)
);

CREATE TABLE 工程マスター (
    工程id integer PRIMARY KEY,
    工程名 varchar(50) NOT NULL,
    色id varchar(10),
    送信区分 varchar(1) NOT NULL DEFAULT '0'
);

CREATE TABLE 日報データテーブル (
    工数id integer PRIMARY KEY,
    社員id integer NOT NULL,
    工程id integer NOT NULL,
    作業id integer,
    作業詳細id integer,
    作業指示書no varchar(50),
    訪問ランクid varchar(10),
    開始時刻 timestamp,
    終了時刻 timestamp,
    最終更新者 integer,
    最終更新日時 timestamp
);
