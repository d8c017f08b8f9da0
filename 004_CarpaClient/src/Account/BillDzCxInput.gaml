<Form>
  <HiddenField Name="ntype" />
  <HiddenField Name="btypeall" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <DropDownEdit Name="accurrency" />
  <CheckBox Name="xs" />
  <CheckBox Name="xt" />
  <CheckBox Name="xh" />
  <CheckBox Name="wj" />
  <CheckBox Name="ls" />
  <CheckBox Name="saleback" />
  <HPanel Name="combinbill" />
  <CheckBox Name="zhxs" />
  <CheckBox Name="zhxsth" />
  <CheckBox Name="xsfp" />
  <CheckBox Name="cg" />
  <CheckBox Name="ct" />
  <CheckBox Name="ch" />
  <CheckBox Name="sj" />
  <CheckBox Name="cgfp" />
  <CheckBox Name="IncludeQc" DataField="IncludeQc" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
