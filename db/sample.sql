-- The rows a program needs to start.
INSERT INTO 社員マスター (社員id, 氏名, 権限コード) VALUES (1, '管理者', '1');
-- 002: business days change at 05:00
INSERT INTO システム情報マスター (日付変更時刻) VALUES ('0500');
