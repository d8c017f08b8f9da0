<Form>
  <HiddenField Name="operatorid" />
  <HiddenField Name="copyid" />
  <HiddenField Name="copyname" />
  <HiddenField Name="copybranchid" />
  <HiddenField Name="moduleid" DataField="moduleid" />
  <HiddenField Name="EditPower" />
  <HPanel Name="hpSearch" />
  <Button Name="btnSearchClose" Text="btnSearchClose_Click" />
  <TextEdit Name="txtSearch" />
  <Button Name="btnSearchUp" Text="btnSearchUp_Click" />
  <Button Name="btnSearchDown" Text="btnSearchDown_Click" />
  <Label Name="lblResult" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doAdd" />
  <Button Name="__button2" Text="添加操作员" />
  <Button Name="__button3" Text="删除" />
  <Button Name="CP" Text="修改密码" />
  <Button Name="copy" Text="复制权限" />
  <Button Name="vv" Text="粘贴权限" />
  <Button Name="Bin" Text="Bin卡绑定" />
  <Button Name="CanBin" Text="取消安全钥匙绑定" />
  <Button Name="__button4" Text="doHelp" />
  <Button Name="dj" Text="multiLevelSet" />
  <Button Name="SETIP" Text="设置IP地址" />
  <Button Name="ClearIP" Text="清除IP地址" />
  <Button Name="batchSetIPAddr" Text="批量设置IP地址" />
  <Button Name="batchClearIP" Text="batchClearIP" />
  <Button Name="__button5" Text="onLimitLogin" />
  <Button Name="__button6" Text="doLimitTime" />
  <TreeView Name="tree" />
  <XWGrid Name="grid1">
    <MultiSelectColumn Name="__卍grid1卍multiSelectColumn1" />
    <Column DataField="choosed2" />
    <Column DataField="modulename" />
    <Column DataField="actionname" />
  </XWGrid>
  <HPanel Name="allPower" />
  <Button Name="btnAll" Text="全量授权" />
  <Button Name="btnClear" Text="全部清除" />
  <Hotkey Name="hkSearch" />
</Form>
