<Form>
  <HiddenField Name="ia" />
  <HiddenField Name="filter" />
  <XWGrid Name="grid" />
  <HPanel Name="setPanel" />
  <Button Name="setip" Text="标识操作员仅能使用哪些IP地址登录系统" />
  <Button Name="clearip" Text="清空操作员登录IP地址" />
  <Button Name="batchsetip" Text="标识 批量设置确认操作员仅能使用哪些IP地址登录系统" />
  <Button Name="batchclearip" Text="清空所有操作员登录IP地址" />
  <Button Name="logintime" Text="查看操作员系统登录时间" />
  <Button Name="logintimeset" Text="设置操作员系统登录时段" />
  <Button Name="reportrowset" Text="操作员报表行字段" />
  <Button Name="reportcolset" Text="billControlRight" />
  <Button Name="userGroup" Text="设置操作员分组权限" />
  <Button Name="btnOperType" Text="修改操作员类型" />
  <Button Name="setFilter" Text="操作员列表过滤" />
  <Button Name="addOperator" Text="添加操作员" />
  <Button Name="addPosOperator" Text="addPosOperator" />
  <Button Name="removeOperator" Text="删除操作员事件" />
  <Button Name="modifyUserPassword" Text="修改操作员密码事件" />
  <Button Name="resertPassword" Text="重置密码" />
  <Button Name="showUserLimit" Text="系统参数设置权限" />
  <Button Name="limitCopy" Text="操作员权限复制" />
  <Button Name="multiLevelSet" Text="多级分除比例设置事件处理" />
  <Button Name="setMac" Text="进入操作员设置mac地址界面" />
  <Button Name="setadress" Text="进入操作员设置考勤mac地址界面" />
</Form>
