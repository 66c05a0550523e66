-- Schema and seed rows of the goods-receipt module, on PostgreSQL (standing in for SQL Server).
drop table if exists mesmt03h, mesmt03d1, mespb17h, mesmt00d1, mescusuh;
create or replace function isnull(anycompatible, anycompatible) returns anycompatible language sql immutable as 'select coalesce($1, $2)';

create table mesmt03h (guid varchar(36) primary key, mt_list varchar(20), mt_code varchar(10), rtd_ymd varchar(10),
  rtd_cymd varchar(10), rtd_cuser varchar(20), rtd_luser varchar(20) default '', rtd_sure char(1) default 'N', od_shipflg varchar(10));
create table mesmt03d1 (guid varchar(36) primary key, mt_list varchar(20), el_no varchar(20), mt_whno varchar(10),
  mt_area varchar(10), mt_qty numeric(12,2));
create table mespb17h (mt_area varchar(10) primary key, mt_whno varchar(10), mt_es varchar(20) default '', mt_aqty numeric(12,2));
create table mesmt00d1 (mt_area varchar(10), mt_qty numeric(12,2));
create table mescusuh (su_no varchar(10) primary key, su_name varchar(40), su_kind char(1));

insert into mespb17h values ('A01', 'W1', '', 100), ('A02', 'W1', 'E100', 100), ('A03', 'W1', 'E200', 100), ('B01', 'W2', '', 100);
insert into mesmt00d1 values ('A01', 60), ('A02', 10);
insert into mescusuh values ('K02', '华东客户', 'K'), ('K01', '华北客户', 'K'), ('S01', '供应商甲', 'S');
insert into mesmt03h values
  ('h1', 'RK001', '入库', '2026/01/05', '2026/01/05', 'ADMIN', '', 'N', ''),
  ('h2', 'RK002', '入库', '2026/02/10', '2026/02/10', 'ADMIN', '', 'N', ''),
  ('h3', 'RK003', '入库', '2026/03/15', '2026/03/15', 'ADMIN', 'ADMIN', 'Y', ''),
  ('h4', 'CK001', '出库', '2026/02/11', '2026/02/11', 'ADMIN', '', 'N', '');
insert into mesmt03d1 values
  ('d1', 'RK001', 'E100', 'W1', 'A02', 30), ('d2', 'RK001', 'E300', 'W1', 'A01', 5),
  ('d3', 'RK002', 'E100', 'W1', 'A01', 20), ('d4', 'RK003', 'E200', 'W1', 'A03', 8), ('d5', 'CK001', 'E100', 'W1', 'A01', 2);
