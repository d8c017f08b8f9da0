<Form>
  <Label Name="lblReport" />
  <HiddenField Name="nFlag" />
  <DateEdit Name="strStartDate" />
  <DateEdit Name="strEndDate" />
  <VSpacer Name="vstype" />
  <HPanel Name="Hstype" />
  <HPanel Name="Hbtype" />
  <HPanel Name="Hdealbtype" />
  <HPanel Name="Hdtype" />
  <HPanel Name="Hetype" />
  <HPanel Name="Hktype" />
  <HPanel Name="Hareatype" />
  <CheckBox Name="CheckZero" />
  <CheckBox Name="ls" />
  <CheckBox Name="xs" />
  <CheckBox Name="xt" />
  <CheckBox Name="wj" />
  <CheckBox Name="xh" />
  <CheckBox Name="lsth" />
  <HPanel Name="combill" />
  <CheckBox Name="cck" />
  <CheckBox Name="cth" />
  <CheckBox Name="hs" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
