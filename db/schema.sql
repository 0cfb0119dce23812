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

-- 003 作業指示書
CREATE TABLE 業務マスター (
    業務id integer PRIMARY KEY,
    指示書no varchar(9) NOT NULL,
    集計用業務id integer,
    集計用指示書no varchar(7),
    見積書no varchar(50),
    顧客id integer,
    担当者id integer,
    社員id integer,
    チャージid integer,
    メーカー varchar(100),
    メーカー部署 varchar(100),
    顧客担当者 varchar(100),
    jobname varchar(200),
    受注日 timestamp,
    最終納入日 timestamp,
    納入終了日 timestamp,
    作業終了日 timestamp,
    集計日 timestamp,
    入力日 timestamp,
    納入方法 varchar(100),
    入手資料id1 varchar(10),
    入手資料id2 varchar(10),
    入手資料id3 varchar(10),
    入手資料id4 varchar(10),
    工程概要id1 varchar(10),
    工程概要id2 varchar(10),
    工程概要id3 varchar(10),
    工程概要id4 varchar(10),
    工程概要id5 varchar(10),
    備考 text,
    データフォルダ varchar(200),
    見積金額 integer,
    外注費 integer,
    区分３ varchar(30),
    区分３_3dデザイン integer,
    区分３_3d機構設計 integer,
    区分３_3dvivid integer,
    区分３_3d integer,
    区分３_パーツ integer,
    区分３_簡易型 integer,
    区分３_金型 integer,
    区分３_光造形 integer,
    区分３_成形品 integer,
    区分３_注型 integer,
    区分３_注型品 integer,
    区分３_塗装 integer,
    区分３_その他 integer,
    内製or外注 varchar(4),
    内 boolean,
    外 boolean,
    内製造形なし boolean,
    内製注型なし boolean,
    サンプル boolean,
    検収後無償 boolean,
    終了 boolean,
    売上伝票不要 boolean
);

-- 003 集計日一覧の集計期間（1行）
CREATE TABLE 集計日マスター (
    集計開始日 timestamp,
    集計終了日 timestamp
);

-- 003 見積一覧画面
CREATE TABLE 見積管理テーブル (
    見積番号 varchar(20) PRIMARY KEY,
    発行年月 varchar(6) NOT NULL,
    発行連番 integer NOT NULL,
    顧客id integer NOT NULL,
    請求先no integer,
    見積内容 text,
    受渡場所 integer NOT NULL,
    支払い条件 integer NOT NULL,
    営業担当者 integer NOT NULL,
    有効期限日数 integer NOT NULL,
    有効期限 date NOT NULL,
    備考 text,
    入力者 integer,
    見積発行日 date NOT NULL,
    更新日時 timestamp NOT NULL,
    状態フラグ varchar(1) NOT NULL DEFAULT '0'
);

CREATE TABLE 見積明細テーブル (
    見積番号 varchar(20) NOT NULL,
    グループ番号 integer NOT NULL,
    シーケンス番号 integer NOT NULL,
    品名 varchar(100),
    詳細 integer NOT NULL,
    数量 integer NOT NULL,
    単位 integer NOT NULL,
    単価 integer NOT NULL,
    PRIMARY KEY (見積番号, グループ番号, シーケンス番号)
);

-- 003 得意先と担当者（担当者idは顧客ごとの連番）
CREATE TABLE 顧客マスター (
    顧客id integer PRIMARY KEY,
    会社名 varchar(100) NOT NULL,
    取引区分 integer NOT NULL DEFAULT 0
);

CREATE TABLE 顧客担当者マスター (
    顧客id integer NOT NULL,
    担当者id integer NOT NULL,
    氏名 varchar(50) NOT NULL,
    電話番号 varchar(20),
    電子メールアドレス varchar(100),
    PRIMARY KEY (顧客id, 担当者id)
);

-- 006 売掛残出力: 請求先ごとの入金
CREATE TABLE 入金テーブル (
    入金id serial PRIMARY KEY,
    請求先no integer NOT NULL,
    入金日 timestamp NOT NULL,
    入金金額 numeric NOT NULL DEFAULT 0
);

-- 003 作業指示書の部品（業務詳細idは指示書の中の行番号）
CREATE TABLE 業務詳細マスター (
    業務id integer NOT NULL,
    業務詳細id integer NOT NULL,
    部品名称 varchar(100),
    データ名 varchar(200),
    個数 integer,
    材質硬度id varchar(10),
    色id varchar(10),
    表面処理id varchar(10),
    塗装仕様id varchar(10),
    手配先id varchar(10),
    画像ファイルパス varchar(500),
    PRIMARY KEY (業務id, 業務詳細id)
);

-- 003 得意先のメーカー（メーカーidは数字の文字列）と顧客ランク
CREATE TABLE メーカーマスター (
    顧客id integer NOT NULL,
    メーカーid varchar(10) NOT NULL,
    メーカー名 varchar(100) NOT NULL,
    メーカー部署 varchar(100),
    最終更新者 integer,
    最終更新日時 timestamp,
    PRIMARY KEY (顧客id, メーカーid)
);

CREATE TABLE 顧客ランクマスター (
    ランクid integer PRIMARY KEY,
    顧客id integer NOT NULL,
    ランク varchar(2) NOT NULL,
    チャージid integer,
    営業担当者id integer
);

-- 003 作業指示書の選択肢（idは数字の文字列）
CREATE TABLE 納入方法マスター (納入方法id varchar(10) PRIMARY KEY, 納入方法名 varchar(100) NOT NULL, 最終更新者 integer, 最終更新日時 timestamp);
CREATE TABLE 入手資料マスター (入手資料id varchar(10) PRIMARY KEY, 入手資料名 varchar(100) NOT NULL, 最終更新者 integer, 最終更新日時 timestamp);
CREATE TABLE 工程概要マスター (工程概要id varchar(10) PRIMARY KEY, 工程概要名 varchar(100) NOT NULL, 最終更新者 integer, 最終更新日時 timestamp);
CREATE TABLE 材質硬度マスター (材質硬度id varchar(10) PRIMARY KEY, 材質硬度名 varchar(100) NOT NULL, 最終更新者 integer, 最終更新日時 timestamp);
CREATE TABLE 表面処理マスター (表面処理id varchar(10) PRIMARY KEY, 表面処理名 varchar(100) NOT NULL, 最終更新者 integer, 最終更新日時 timestamp);
CREATE TABLE 塗装仕様マスター (塗装仕様id varchar(10) PRIMARY KEY, 塗装仕様名 varchar(100) NOT NULL, 最終更新者 integer, 最終更新日時 timestamp);
CREATE TABLE 手配先マスター (手配先id varchar(10) PRIMARY KEY, 手配先名 varchar(100) NOT NULL, 最終更新者 integer, 最終更新日時 timestamp);

-- 002 DailyReportRegister (日報登録), also read by 004
-- 判定区分 "0": 作業詳細のみ, "1": 作業指示書No が必須, "2": 訪問ランクが必須
CREATE TABLE 作業マスター (
    工程id integer NOT NULL,
    作業id integer NOT NULL,
    作業名 varchar(50) NOT NULL,
    判定区分 varchar(1) NOT NULL DEFAULT '0',
    送信区分 varchar(1) NOT NULL DEFAULT '0',
    PRIMARY KEY (工程id, 作業id)
);

CREATE TABLE 作業詳細マスター (
    工程id integer NOT NULL,
    作業id integer NOT NULL,
    作業詳細id integer NOT NULL,
    作業詳細名 varchar(50) NOT NULL,
    送信区分 varchar(1) NOT NULL DEFAULT '0',
    PRIMARY KEY (工程id, 作業id, 作業詳細id)
);

-- 訪問ランク名 is also a 業務マスター.集計用指示書no (the 業務 a visit is booked to)
CREATE TABLE 訪問ランクマスター (
    訪問ランクid integer PRIMARY KEY,
    訪問ランク名 varchar(50) NOT NULL
);

-- 日付変更時刻 "HHMM": where one business day ends and the next begins
CREATE TABLE システム情報マスター (
    日付変更時刻 varchar(4)
);

-- one row per staff member and business day
CREATE TABLE 工数マスター (
    工数id integer PRIMARY KEY,
    社員id integer NOT NULL,
    日付 timestamp NOT NULL,
    入力社員id integer,
    入力日 timestamp
);

-- one row per daily report (工数詳細id = 日報データテーブル.工数id), two when it crosses midnight
CREATE TABLE 工数詳細マスター (
    工数詳細id integer PRIMARY KEY,
    工数id integer NOT NULL,
    業務id integer,
    業務詳細id integer,
    no1 integer,
    区分１ varchar(50),
    no2 integer,
    区分２ varchar(50),
    no3 integer,
    区分３ varchar(50),
    no4 integer,
    区分４ varchar(50),
    no5 integer,
    区分５ varchar(50),
    備考 varchar(200),
    稼動_時 integer,
    稼動_分 integer,
    開始時間 timestamp,
    終了時間 timestamp,
    minus調整時間 timestamp,
    plus調整時間 timestamp,
    分類不可 boolean,
    チャージid integer
);

-- 004 WrkPln (作業予定設定): each staff member's work plan, seq = order on screen
CREATE TABLE 作業予定設定テーブル (
    社員id integer NOT NULL,
    seq integer NOT NULL,
    工程id integer NOT NULL,
    作業id integer,
    作業詳細id integer,
    作業指示書no varchar(50),
    訪問ランクid varchar(10),
    PRIMARY KEY (社員id, seq)
);

-- 006 SalesInput (売上入力)
-- 006 売上入力: 顧客ごとの請求先（締日・回収予定・端数処理・課税方法・税率区分・専用伝票・敬称）
CREATE TABLE 請求先マスター (
    請求先no integer PRIMARY KEY,
    顧客id integer NOT NULL,
    請求先名 varchar(100) NOT NULL,
    郵便番号 varchar(10),
    住所1 varchar(200),
    住所2 varchar(200),
    締日1 integer,
    締日2 integer,
    端数処理 integer NOT NULL DEFAULT 0,
    回収予定月数 integer NOT NULL DEFAULT 1,
    回収予定日数 integer NOT NULL DEFAULT 0,
    課税方法 integer NOT NULL DEFAULT 1,
    税率 varchar(2),
    専用伝票 varchar(1) NOT NULL DEFAULT '0',
    敬称 integer NOT NULL DEFAULT 1
);

-- 区分コードごとの選択肢（1:敬称 2:課税方法 3:税率 4:単位）
CREATE TABLE 区分マスター (
    区分コード integer NOT NULL,
    区分id integer NOT NULL,
    名称 varchar(50) NOT NULL,
    PRIMARY KEY (区分コード, 区分id)
);

-- 伝票日付で引く消費税（消費税 1.10 = 税込の倍率、税率 0.10、税 11 = 税込額から税を出す除数）
CREATE TABLE 消費税テーブル (
    適用開始日 timestamp PRIMARY KEY,
    消費税 numeric NOT NULL,
    税率 numeric NOT NULL,
    税 numeric NOT NULL
);

-- 売上明細の品名詳細（工程・工程詳細）
CREATE TABLE 売上項目マスター (
    売上項目id integer PRIMARY KEY,
    売上項目名 varchar(100) NOT NULL,
    工程no integer NOT NULL,
    工程名 varchar(100),
    工程詳細no integer NOT NULL DEFAULT 0,
    工程詳細名 varchar(100)
);

CREATE SEQUENCE 伝票番号_seq;

-- 通貨flag 0:円 1:外貨
CREATE TABLE 売上管理テーブル (
    伝票番号 integer PRIMARY KEY,
    指示書番号 text,
    顧客id integer NOT NULL,
    営業担当id integer,
    伝票日付 timestamp,
    請求日 timestamp,
    入金予定日 timestamp,
    税区分 varchar(2),
    請求flag integer NOT NULL DEFAULT 0,
    入金flag integer NOT NULL DEFAULT 0,
    入力社員id integer,
    請求先no integer,
    メモ text,
    見積番号 text,
    課税方法 integer,
    値引 integer NOT NULL DEFAULT 0,
    通貨flag integer NOT NULL DEFAULT 0,
    為替レート double precision
);

CREATE TABLE 売上明細テーブル (
    伝票番号 integer NOT NULL,
    詳細番号 integer NOT NULL,
    品名 varchar(100),
    明細内容 varchar(100),
    数量 integer,
    単位 integer,
    単価 double precision,
    備考 varchar(200),
    指示書no varchar(9),
    売上詳細id integer,
    単価消費税 double precision,
    単価ドル double precision,
    PRIMARY KEY (伝票番号, 詳細番号)
);

-- 指示書（業務）ごとの売上
CREATE TABLE 売上マスター (
    売上id integer PRIMARY KEY,
    業務id integer NOT NULL,
    業務詳細id integer,
    入力社員id integer,
    その他 text,
    作成者id integer,
    確認者id integer,
    伝票 boolean,
    入金 boolean,
    伝票番号 integer
);

CREATE TABLE 売上詳細マスター (
    売上詳細id integer PRIMARY KEY,
    売上id integer NOT NULL,
    工程no integer,
    工程 varchar(100),
    工程詳細no integer,
    工程詳細 varchar(100),
    数量 integer,
    アットマーク double precision,
    マイナス調整金額 integer,
    プラス調整金額 integer,
    備考 text
);

-- 指示書noから、その見積の明細（詳細 = 売上項目id）と顧客・請求先・営業担当者
CREATE VIEW 見積データ関係 AS
SELECT g.指示書no, g.担当者id, k.見積番号, k.顧客id, k.請求先no, k.営業担当者,
       m.グループ番号, m.シーケンス番号, m.詳細 AS 売上項目id, m.品名, m.数量, m.単位, m.単価,
       u.工程名, u.工程詳細no, u.工程詳細名
FROM 業務マスター g
JOIN 見積管理テーブル k ON k.見積番号 = g.見積書no
JOIN 見積明細テーブル m ON m.見積番号 = k.見積番号
LEFT JOIN 売上項目マスター u ON u.売上項目id = m.詳細;
