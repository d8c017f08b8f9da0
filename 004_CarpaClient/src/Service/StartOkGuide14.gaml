<Form>
  <Button Name="btnLENDSTAR" Text="借入明细录入" />
</Form>
