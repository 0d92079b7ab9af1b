create table if not exists wg_deviceinfo (DeviceID int primary key, DeviceName varchar(50));
create table if not exists wg_userinfo (UserName varchar(50), Password varchar(50), Seed varchar(50));
create sequence if not exists seqDefaultName;
create table if not exists wg_lsh (TableName varchar(50) primary key, LshDate date, LshValue int);
