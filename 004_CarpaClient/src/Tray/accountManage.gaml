<Form>
  <Label Name="lblTitle" />
  <DataGrid Name="gridata" />
  <Label Name="EditonLabel" />
  <Button Name="__button1" Text="新建演示账套" />
  <Button Name="__button2" Text="新建账套" />
  <Button Name="__button3" Text="删除选中的账套" />
  <Button Name="btnActived" Text="激活或取消激活选中的账套" />
  <Button Name="__button4" Text="修改选中的账套" />
  <Button Name="btnIsInvocation" Text="启用选中的账套" />
  <Button Name="btnDisplay" Text="隐藏或显示选中的账套" />
  <Button Name="btnUpgradeDatabase" Text="升级选中账套的数据库" />
  <Button Name="btnUpRemove" Text="选中的账套与上一行交换显示顺序" />
  <Button Name="btnDownRemove" Text="选中的账套与下一行交换显示顺序" />
  <Button Name="btnSetReportServer" Text="选中账套的报表服务器设置" />
</Form>
