create table system(system text);
insert into system values('com,net,org,gov,edu,ac');
create table dns(id integer primary key,bs text,server text,bz text);
insert into dns(bs,server,bz) values('com,net','localhost','Verisign');
insert into dns(bs,server,bz) values('org','localhost','PIR');
insert into dns(bs,server,bz) values('cn,com.cn,net.cn,org.cn,gov.cn,edu.cn,ac.cn','localhost','CNNIC');
