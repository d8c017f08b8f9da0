<Form>
  <XWSelectorEdit Name="HandOutDept" />
  <DateEdit Name="BeginDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="vipcardno" />
  <Button Name="btnLoad" Text="IC卡自动加载" />
  <XWSelectorEdit Name="sOtype" />
  <TextEdit Name="HolderName" />
  <TextEdit Name="HolderTel" />
  <Button Name="__button1" Text="统计显示" />
  <XWGrid Name="grid" />
  <Button Name="btnVipImport" Text="导入" />
  <Button Name="__button2" Text="批量发出" />
  <Button Name="__button3" Text="发出" />
  <Button Name="__button4" Text="会员卡写入IC卡" />
  <Button Name="CardEdit" Text="修改" />
  <Button Name="__button5" Text="停用卡数据" />
  <Button Name="__button6" Text="启用卡数据" />
  <Button Name="__button7" Text="挂失卡数据" />
  <Button Name="__button8" Text="挂失恢复数据" />
  <Button Name="__button9" Text="作废卡数据" />
  <Button Name="__button10" Text="删除卡数据" />
  <Button Name="__button11" Text="修改积分" />
  <Button Name="__button12" Text="积分转储值" />
  <Button Name="__button13" Text="批量储值" />
  <Button Name="__button14" Text="单卡储值" />
  <Button Name="__button15" Text="修改密码" />
  <Button Name="__button16" Text="清空密码" />
  <ReportAction Name="acReport" />
</Form>
