<Form>
  <RadioButtonList Name="alermType" />
  <NumberEdit Name="alermDay" />
  <Button Name="DelayAlert" Text="提前预警" />
  <Button Name="CancelAlert" Text="取消订单预警" />
  <Button Name="ResetAlert" Text="复位预警" />
  <XWGrid Name="orderGrid" />
</Form>
